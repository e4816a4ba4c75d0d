/*
 * Shows a set of damaging lasers for TIME_ATTACK seconds while the boss moves faster and keeps
 * firing wave 0, then hides them and resets speed and both animator layers before asking for the
 * next attack. IEAttack and IEGunAttack run side by side and share isAttacking, which IEAttack
 * clears to end the gun loop.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class MB1Z11ParallelLaserAction : FSMActionBoss
{
    private MiniBoss1Z11Controller _controller;
    [SerializeField] float TIME_ATTACK;
    [SerializeField] float TIME_BETWEEN_BULLET;
    [SerializeField] [Range(0f, 1f)] float laserDamagePercent;
    [SerializeField] BossEnemyLaserDamage[] lasers;
    bool isAttacking;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss1Z11Controller)enemy;
        // Laser damage is fixed when Init runs as a fraction of the ship's max HP, and every laser
        // gets the same value.
        float damage = laserDamagePercent * GameController.Instance.shipController.maxHp;
        lasers.ToList().ForEach(x => { x.Init(damage); });
    }

    public override void OnEnter()
    {
        base.OnEnter();
        StartCoroutine(IEAttack());
        // IEAttack only yields at its wait, so setting the flag here still happens before the gun
        // loop first checks it.
        isAttacking = true;
        StartCoroutine(IEGunAttack());
    }

    IEnumerator IEAttack()
    {
        ShowLasers(true);
        _controller.ChangeMoveSpeedRatio(1.75f);
        yield return new WaitForSeconds(TIME_ATTACK);
        ShowLasers(false);
        isAttacking = false;
        _controller.ChangeMoveSpeedRatio(1f);
        _controller._animator.SetInteger("Layer1_Param", -1);
        _controller._animator.SetTrigger("Layer1_Idle");
        _controller._animator.SetInteger("Layer2_Param", -1);
        _controller._animator.SetTrigger("Layer2_Idle");
        _controller.ChangeAttackState();
    }

    IEnumerator IEGunAttack()
    {
        // The first shot fires at once on entry. After each TIME_BETWEEN_BULLET wait the flag is
        // checked again, so shooting stops at the first check after IEAttack clears it.
        while (isAttacking)
        {
            _controller._multiBulletController.listWave[0].Shot();
            yield return new WaitForSeconds(TIME_BETWEEN_BULLET);
        }
    }

    void ShowLasers(bool isShow)
    {
        lasers.ToList().ForEach(x => {
            x.gameObject.SetActive(isShow);
            // The Y scale tweens to 2 on show and to 0 on hide, each over 0.1 s. On hide, the
            // object is deactivated in the same call.
            x.transform.DOScaleY(isShow ? 2 : 0, 0.1f);
        });
    }
}
