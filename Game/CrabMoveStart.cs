/*
 * Entry state: moves the crab to (0, 1, 0) over 1.5 s, then switches to attack selection and turns
 * on random movement, the damage collider and the appear flag.
 */
using UnityEngine;

/// <summary>
/// - Boss khong rotation
/// </summary>
public class CrabMoveStart : FSMActionBoss
{
    private BossCrabController _controller;
    private Vector3 target = new Vector3(0, 1f, 0);

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossCrabController)enemy;
    }

    public override void OnEnter() // USE FOR START
    {
        base.OnEnter();
        _controller.moveController.SetupBeforMove();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        // Called every frame with the same target and time; the move controller advances the
        // motion and calls OnMoveCompleted when it arrives.
        _controller.moveController.MoveToTargetWithTime(_controller.transform, target, 1.5f, OnMoveCompleted);
    }

    private void OnMoveCompleted()
    {
        _controller.ChangeStateAttack();
        _controller.moveController.SetupBeforMove();
        _controller.isMoveRandom = true;
        _controller.ActiveDamageCollider(true);
        _controller.isAppearDone = true;
    }
}
