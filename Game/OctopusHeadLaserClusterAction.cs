/*
 * Boss action that alternates two lasers six times, spaced by timeDelayBetween, then finishes the
 * attack and changes the attack state. Each shown laser is aimed at the ship and grows after 0.1
 * seconds, then collapses one second after it is shown.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OctopusHeadLaserClusterAction : FSMActionBoss
{
    BossOctopusController _controller;

    [SerializeField] private float timeDelayBetween;
    [SerializeField] OctopusLaserDamage[] goLaser;
    [Range(0,1)]
    [SerializeField] float damagePerSecond;


    Coroutine coroutine1, coroutine2;
    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;

        // The damage is fixed here from the ship's maximum HP; for example, 0.1 with a max HP of
        // 500 gives each laser 50.
        goLaser.ToList().ForEach(x => x.Init(damagePerSecond * Singleton<GameController>.Instance.shipController.maxHp));
    }
    public override void OnEnter()
    {
        base.OnEnter();
        StartCoroutine(IEShoot());
    }

    private IEnumerator IEShoot()
    {
        for (int i = 0; i < 6; i++)
        {
            // Even passes use the first laser and odd passes the second, so each laser fires three
            // times. Restarting a laser's coroutine cancels its pending hide, so an old timer
            // cannot collapse a newly shown laser.
            if (i % 2 == 0)
            {
                if (coroutine1 != null)
                {
                    StopCoroutine(coroutine1);
                }
                coroutine1 = StartCoroutine(IEShowAndHide(goLaser[0].gameObject));
            }
            else
            {
                if (coroutine2 != null)
                {
                    StopCoroutine(coroutine2);
                }
                coroutine2 = StartCoroutine(IEShowAndHide(goLaser[1].gameObject));

            }
            yield return new WaitForSeconds(timeDelayBetween);
        }
        _controller._animator.SetTrigger("FinishAttack");
        _controller.ChangeAttackState();
    }

    IEnumerator IEShowAndHide(GameObject laser)
    {
        ShowLaser(laser, true);
        yield return new WaitForSeconds(1f);
        ShowLaser(laser, false);

    }

    private void ShowLaser(GameObject laser,bool isShow)
    {
        if (isShow)
        {
            var posShip = Singleton<GameController>.Instance.shipController.transform.position;
            // Atan2 of (dx, -dy) gives the Z rotation that points the laser's negative Y axis at
            // the ship; a ship straight below gives 0 and one directly right gives 90. The angle
            // uses the ship's position at this moment, not after the 0.1 second delay.
            var alpha = Mathf.Atan2(posShip.x - laser.transform.position.x, laser.transform.position.y - posShip.y) * Mathf.Rad2Deg;
            Helper.StartActionNotUseCorutines(() =>
            {
                laser.SetActive(true);
                laser.transform.rotation = Quaternion.Euler(0f, 0f, alpha);
                laser.transform.DOScaleY(1.3f, 0.1f);
            }, 0.1f);
        }
        else
        {
            laser.transform.DOScaleY(0, 0f);

        }
    }

}
