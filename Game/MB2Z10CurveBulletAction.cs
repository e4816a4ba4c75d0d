/*
 * Boss attack state that fires curve-bullet waves in three rounds. In each round, waves 6 and 7
 * fire first, then after timeBetweenGunTurn waves 8 and 9, then it waits timeBetweenAttackTurn.
 * After the third round it hands control back to the controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class MB2Z10CurveBulletAction : FSMActionBoss {
    MiniBoss2Zone10Controller _controller;

    [Header("=== Boss Inspector ===")]
    [SerializeField] float timeBetweenAttackTurn;
    [SerializeField] float timeBetweenGunTurn;

    public override void Init(EnemyController enemy) {
        base.Init(enemy);
        _controller = (MiniBoss2Zone10Controller)enemy;
    }

    public override void OnEnter() {
        base.OnEnter();
        StartCoroutine(IEShoot());
    }

    IEnumerator IEShoot() {
        // Runs for 3*(timeBetweenGunTurn+timeBetweenAttackTurn) seconds, so 0.5 and 1 give 4.5 s.
        for (int i = 0; i < 3; i++) {
            _controller._multiBulletController.listWave[6].GetComponent<TestCurveWayBullet>().Shot();
            _controller._multiBulletController.listWave[7].GetComponent<TestCurveWayBullet>().Shot();
            yield return new WaitForSeconds(timeBetweenGunTurn);
            _controller._multiBulletController.listWave[8].GetComponent<TestCurveWayBullet>().Shot();
            _controller._multiBulletController.listWave[9].GetComponent<TestCurveWayBullet>().Shot();
            yield return new WaitForSeconds(timeBetweenAttackTurn);
        }

        _controller.ChangeAttackState();
    }
}
