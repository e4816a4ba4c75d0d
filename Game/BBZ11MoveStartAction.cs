/*
 * Opening boss state: on entry it ends the attack state at once and switches on the game data flag
 * isActiveTimePlay.
 */
using UnityEngine;

public class BBZ11MoveStartAction : FSMActionBoss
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
        Singleton<GameController>.Instance.data.isActiveTimePlay = true;
    }
    #endregion TRIGGER
}
