/*
 * Brings the boss to target, by default (0, 2, 0), at the start. OnEnter prepares the move
 * controller once, OnUpdate calls MoveToTargetWithTime every frame with a 1.5 s duration, and the
 * completion callback switches to the Appear state.
 */
using DG.Tweening;
using UnityEngine;

public class MB2Z11MoveStartAction : FSMActionBoss
{
    private MiniBoss2Z11Controller _controller;

    [SerializeField]
    private Vector3 target = new Vector3(0f, 2f, 0f);

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Z11Controller)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        _controller._moveController.SetupBeforMove();
	}

    public override void OnUpdate()
    {
        base.OnUpdate();
        _controller._moveController.MoveToTargetWithTime(_controller.transform, target, 1.5f, OnMoveCompleted);
    }

    private void OnMoveCompleted()
    {
        _controller.ChangeAttackState(MiniBoss2Z11Controller.EAttackAction.Appear);
    }
}
