/*
 * This is the mini boss's appear state. On entry it waits 1.5 seconds, marks the appearance as
 * done on the controller, and then switches the boss to its attack state.
 */
using System.Collections;
using UnityEngine;

public class MB1Z11AppearAction : FSMActionBoss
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
        StartCoroutine(IEChangeState());
    }

    private IEnumerator IEChangeState()
    {
        yield return new WaitForSeconds(1.5f);
        _controller.SetupAppearDone(true);
        _controller.ChangeAttackState();
    }
}
