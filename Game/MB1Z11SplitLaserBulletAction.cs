/*
 * Shoots wave 5, then wave 6 0.3 s later, then after a further 1.5 s asks the controller for the
 * next attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MB1Z11SplitLaserBulletAction : FSMActionBoss
{
    private MiniBoss1Z11Controller _controller;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss1Z11Controller)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        StartCoroutine(IEAttack());
    }

    IEnumerator IEAttack()
    {
        _controller._multiBulletController.listWave[5].Shot();
        yield return new WaitForSeconds(0.3f);
        _controller._multiBulletController.listWave[6].Shot();
        yield return new WaitForSeconds(1.5f);
        // The next attack starts 1.8 s after entry.
        _controller.ChangeAttackState();
    }
}
