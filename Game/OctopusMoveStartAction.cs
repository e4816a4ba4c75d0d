/*
 * Moves the boss to a fixed target over 1.5 seconds. The mover is set up once on entry and then
 * driven every frame, and the Appear attack starts when the move completes.
 */
using UnityEngine;

public class OctopusMoveStartAction : FSMActionBoss
{
    private BossOctopusController _controller;
    [SerializeField] private Vector3 target = new Vector3(0, 2, 0);

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        _controller._moveController.SetupBeforMove();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        // The mover is called on every frame with the same target and duration. It calls
        // OnMoveCompleted when the move is done.
        _controller._moveController.MoveToTargetWithTime(_controller.transform, target, 1.5f, OnMoveCompleted);
    }

    void OnMoveCompleted()
    {
        _controller.ChangeAttackState(BossOctopusController.EAttackAction.Appear);
    }


}
