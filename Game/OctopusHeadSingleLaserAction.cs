/*
 * On entry the laser is shown and the boss moves at runSpeed. After TIME_ACTION seconds the laser
 * is hidden, "FinishAttack" fires and the move speed goes back to 1. The next attack state is
 * requested by a separate two-second timer that starts at entry, so it does not wait for
 * TIME_ACTION.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class OctopusHeadSingleLaserAction : FSMActionBoss
{
    private BossOctopusController _controller;
    [SerializeField] private float TIME_ACTION;
    [SerializeField] private OctopusLaserDamage laser;
    [SerializeField] [Range(0, 1)] private float damagePerSecond;
    [SerializeField] private float runSpeed;


    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;
        // Laser damage is set once, at Init, as damagePerSecond times the ship's current maxHp.
        // For example, 0.1 with maxHp 500 gives 50.
        laser.Init(damagePerSecond * GameController.Instance.shipController.maxHp);
    }

    public override void OnEnter()
    {
        base.OnEnter();
        ShowLaser(true);
        _controller.ChangeMoveSpeed(runSpeed);
        Helper.StartActionNotUseCorutines(() =>
        {
            _controller.ChangeAttackState();
        }, 2);
        StartCoroutine(IEChangeState());
    }

    private void ShowLaser(bool isShow)
    {
        if (isShow)
        {
            laser.gameObject.SetActive(true);
        }
        else
        {
            laser.gameObject.SetActive(false);
        }
        // The X scale tweens over 0.1 seconds: to -3 (mirrored and stretched) when shown, and to 0
        // when hidden.
        laser.transform.DOScaleX(isShow ? -3 : 0, 0.1f);
    }

    private IEnumerator IEChangeState()
    {
        yield return new WaitForSeconds(TIME_ACTION);
        ShowLaser(false);
        _controller._animator.SetTrigger("FinishAttack");
        _controller.ChangeMoveSpeed(1);
    }
}
