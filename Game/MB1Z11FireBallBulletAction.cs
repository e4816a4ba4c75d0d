/*
 * Fires three bullet waves from the controller's wave list 0.08 s apart, chosen from a random base
 * index with a fixed stride of 3, then waits and asks the controller for the next attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MB1Z11FireBallBulletAction : FSMActionBoss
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
        // The int overload excludes 16, so indexWave is 13–15 and waves indexWave, indexWave+3 and
        // indexWave+6 reach index 21. listWave needs at least 22 entries.
        int indexWave = Random.Range(13, 16);
        // Worked case: indexWave 14 fires waves 14, 17 and 20.
        WaveBulletEnemyBase8 wave = _controller._multiBulletController.listWave[indexWave].GetComponent<WaveBulletEnemyBase8>();
        WaveBulletEnemyBase8 wave2 = _controller._multiBulletController.listWave[indexWave + 3].GetComponent<WaveBulletEnemyBase8>();
        WaveBulletEnemyBase8 wave3 = _controller._multiBulletController.listWave[indexWave + 6].GetComponent<WaveBulletEnemyBase8>();
        wave.Shot();
        yield return new WaitForSeconds(0.08f);
        wave2.Shot();
        yield return new WaitForSeconds(0.08f);
        wave3.Shot();
        // The state change comes 3.16 s after the first shot.
        yield return new WaitForSeconds(3f);
        _controller.ChangeAttackState();
    }
}
