/*
 * Entry state for the small boss. On enter it turns the box collider off, prepares the mover and
 * sets a fixed target at (0, 3, 0). Each update asks the mover to carry the boss there with a 1.5
 * smooth time. On arrival it calls AlternateState, and leaving the state turns the collider back
 * on.
 */
using UnityEngine;


public class BossSmallStart : FSMActionBoss
{
    private BossSmallController _controller;
    private Vector3 target;
    public override void Init(EnemyController enemy){
        base.Init(enemy);
        _controller = (BossSmallController) enemyController;
    }

    public override void OnEnter(){
        base.OnEnter();
        _controller.ActiveBoxCollider(false);
        _controller.move.SetupBeforMove();
        target = new Vector3(0,3,0);
    }
    public override void OnUpdate(){
        base.OnUpdate();
        _controller.move.MoveToTargetWithTime(this._controller.transform, target, 1.5f, OnMoveCompleted);
    }

    private void OnMoveCompleted(){
        // Moves the FSM on to state 1 or 2, which runs OnExit here and restores the collider.
        _controller.AlternateState();
    }

    public override void OnExit()
    {
        base.OnExit();
        _controller.ActiveBoxCollider(true);
    }
    
}
