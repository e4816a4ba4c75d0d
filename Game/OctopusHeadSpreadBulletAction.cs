/*
 * Fires the spread wave at index 10 of the boss's multi-bullet controller every timeBetweenAttack
 * seconds and turns its centre angle through rotateAngles on each shot. Firing runs until
 * TIME_ACTION elapses or the state exits. The timer coroutine then fires "GunBaseFinish" and
 * requests the next attack state. The two coroutines stop together through the shared isAttacking
 * flag.
 */
using DarkTonic.MasterAudio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OctopusHeadSpreadBulletAction : FSMActionBoss
{
    private BossOctopusController _controller;
    [SerializeField] private float TIME_ACTION;
    [SerializeField] private float timeBetweenAttack;
    [SerializeField] private float[] rotateAngles;

    private bool isAttacking;
    private UbhSpreadNwayShot wave;
    private int length;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;
        wave = _controller._multiBulletController.listWave[10].GetComponent<UbhSpreadNwayShot>();
        length = rotateAngles.Length;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        StartCoroutine(IEShoot());
        StartCoroutine(IEChangeState());
    }

    public override void OnExit()
    {
        base.OnExit();
        // Clearing the flag here ends the shooting loop after its current wait, even when the
        // state is left before TIME_ACTION.
        isAttacking = false;
    }

    private IEnumerator IEShoot()
    {
        isAttacking = true;
        int counter = 0;
        while (isAttacking)
        {
            // The counter wraps through the list. With three angles the shots use indices 0, 1, 2,
            // 0, 1 and so on. rotateAngles must be non-empty, because a modulo by zero length
            // throws.
            wave.m_centerAngle = rotateAngles[counter++ % length];
            wave.Shot();
            yield return new WaitForSeconds(timeBetweenAttack);
        }
    }

    private IEnumerator IEChangeState()
    {
        yield return new WaitForSeconds(TIME_ACTION);
        isAttacking = false;
        _controller._animator.SetTrigger("GunBaseFinish");
        _controller.ChangeAttackState();
    }
}
