/*
 * Keeps two bullet waves firing for TIME_ATTACK seconds, then hands back to the controller.
 * IEShootLaser raises isAttacking and starts IEShoot, which calls Shot on waves 7 and 8 while the
 * flag holds and the object is active. After the wait it clears the flag, sets the Layer3 bool
 * false, resets the layer-1 parameter and asks for the next attack.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class MB2Z11ClusterLaserAction : FSMActionBoss
{
    private MiniBoss2Z11Controller _controller;

    [SerializeField]
    private float TIME_ATTACK;
    [SerializeField]
    private float timeDelayBetween;
    [SerializeField]
    private float timeBetweenBulletWay;
    [SerializeField]
    private BossEnemyLaserDamage[] lasers;
    [SerializeField]
    [Range(0f, 1f)]
    private float damagePercent;

    private bool isAttacking;
    private Coroutine coroutine1;
    private Coroutine coroutine2;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Z11Controller)enemy;
        
        // Damage is a fraction of the ship's maxHp at Init; for example, 0.1 of 500 gives each
        // laser 50.
        lasers.ToList().ForEach(x => x.Init(damagePercent * Singleton<GameController>.Instance.shipController.maxHp));
    }

    public override void OnEnter()
    {
        base.OnEnter();

        // IEShootLaser sets the flag back to true at once, so this value only stays when the
        // object is inactive and no coroutine starts.
        isAttacking = false;

        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(IEShootLaser());
        }
    }

    private IEnumerator IEShoot()
    {
        while (isAttacking && gameObject.activeInHierarchy)
        {
            _controller._bulletController.listWave[7].Shot();
            _controller._bulletController.listWave[8].Shot();
            // Yielding null calls Shot on both waves once per frame, about 60 times a second at 60
            // fps.
            yield return null;
        }
    }
    private IEnumerator IEShootLaser()
    {
        isAttacking = true;
        StartCoroutine(IEShoot());
        yield return new WaitForSeconds(TIME_ATTACK);

        isAttacking = false;
        _controller._animator.SetBool("Layer3_Param", false);
        _controller._animator.SetInteger("Layer1_Param", -1);
        _controller.ChangeAttackState();
        yield return null;
    }

    private IEnumerator IEShowAndHide(GameObject laser)
    {
        ShowLaser(laser, true);
        yield return new WaitForSeconds(1f);
        ShowLaser(laser, false);
    }

    private void ShowLaser(GameObject laser, bool isShow)
    {
        if (isShow)
        {
            Vector3 target = Singleton<GameController>.Instance.shipController.transform.position;
            float angle = Mathf.Atan2(target.x - laser.transform.position.x, laser.transform.position.y - target.y) * Mathf.Rad2Deg;
            Helper.StartActionNotUseCorutines(() =>
            {
                laser.SetActive(true);
                laser.transform.rotation = Quaternion.Euler(0, 0, angle);
                laser.transform.DOScaleY(1, 0.1f);
            }, 0.1f);
        }
        else
        {
            laser.transform.DOScaleY(0, 0);
        }
    }
}
