/*
 * Moves the boss to a fixed world point at the start of the fight and then switches the controller
 * to its Appear attack once the move controller reports completion.
 */
using UnityEngine;

public class MB1Z11MoveStartAction : FSMActionBoss
{
    private MiniBoss1Z11Controller _controller;
    [SerializeField] Vector3 target = new Vector3(0, 2, 0);

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss1Z11Controller)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        _controller._moveController.SetupBeforMove();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        // This runs every frame while the state is active, so the move controller gets the same
        // target, the 1.5 s duration and the callback on each call. SetupBeforMove has already run
        // in OnEnter.
        _controller._moveController.MoveToTargetWithTime(_controller.transform, target, 1.5f,OnMoveCompleted);
    }

    void OnMoveCompleted()
    {
        _controller.ChangeAttackState(MiniBoss1Z11Controller.EAttackAction.Appear);
    }
}
