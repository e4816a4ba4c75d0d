using UnityEngine;

/// <summary>
/// The zone 9 tank's entry (body state 0): it comes down to its place, then its parts can be hit and
/// its body and hands start their attacks while it roams.
/// </summary>
public class TankMoveStart : FSMActionBoss
{
    private BigbossTankZone9 _controller;
    [SerializeField] private Vector3 target = new Vector3(0, 3, 0);

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BigbossTankZone9)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        _controller.moveLine.SetupBeforMove();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        _controller.moveLine.MoveToTargetWithTime(_controller.transform, target, 1.5f, OnMoveCompleted);
    }

    private void OnMoveCompleted()
    {
        _controller.moveLine.SetupBeforMove();
        _controller.isStartMove = true;
        _controller.ActiveAllBox(true);
        _controller.ChangeRandomState();
        _controller.ChangeStateHandBoss();
    }
}
