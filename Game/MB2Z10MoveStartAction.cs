/*
 * Entry move for the zone-10 mini boss. It moves to moveStartTarget over 1.5 s, then switches the
 * controller to attacks, random movement, its damage collider and the appear-done flag.
 */
using UnityEngine;

public class MB2Z10MoveStartAction : FSMActionBoss {

    #region === Override ===

    private MiniBoss2Zone10Controller _controller;

    [SerializeField]
    private Vector3 moveStartTarget;

    #endregion

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Zone10Controller)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        _controller.moveController.SetupBeforMove();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        // The move call repeats every frame, passing OnMoveCompleted as the callback for when the
        // move controller reports the target reached.
        _controller.moveController.MoveToTargetWithTime(_controller.transform, moveStartTarget, 1.5f, OnMoveCompleted);
    }

    #region === Private ===

    private void OnMoveCompleted()
    {
        _controller.ChangeAttackState();
        // The move controller is reset again so the random movement that follows starts fresh.
        _controller.moveController.SetupBeforMove();

        _controller.isMoveRandomly = true;
        _controller.ActiveDamageCollider(true);
        _controller.isAppearDone = true;
    }

    #endregion
}
