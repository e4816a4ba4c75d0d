/*
 * Movement-only boss state: entering it calls FinishAttackState at once, so no attack is fired
 * while in it.
 */
using UnityEngine;

public class BBZ11MoveNoAttackAction : FSMActionBoss
{
    private BigBossZone11Controller _controller;
    #region TRIGGER
    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = enemy as BigBossZone11Controller;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        _controller.FinishAttackState();
    }
    #endregion TRIGGER
}
