/*
 * Boss state action where the two small guns of Miniboss1Zone9Controller cross to the opposite
 * side of the screen, fire, and return to where they started. OnEnter records the start positions,
 * sets crossing targets 1.5 units inside the far sides at the left gun's height, and fires once.
 * OnUpdate then drives both guns over 1.5 s toward either the crossing targets or the start
 * positions, depending on currentState. Only the left gun's callback changes phase: its first
 * arrival switches to MoveBack and fires again, and its second sends fsmGunSmallBoss to state 3.
 * OnExit clears both animators' Gun flag.
 */
using UnityEngine;
using DG.Tweening;

public class GunSnackAction : FSMActionBoss
{
    enum StateMove
    {
        MoveTarget,
        MoveBack,
    }

    private Vector3 targetL;
    private Vector3 targetR;
    private Vector3 posStartL;
    private Vector3 posStartR;
    private Miniboss1Zone9Controller _controller;
    StateMove currentState;

    public override void OnEnter()
    {
        base.OnEnter();
        _controller = (Miniboss1Zone9Controller)enemyController;

        // Here base.OnEnter runs before the both-parts-dead check, while the other gun actions
        // call it after.
        if (_controller.isPartLeftDie && _controller.isPartRightDie)
        {
            return;
        }

        // Start positions are read on entry, so the return leg goes back to wherever the guns were
        // when the state began.
        posStartL = _controller.listGunSmalll[1].transform.position;
        posStartR = _controller.listGunSmalll[0].transform.position;
        targetL = Vector3.zero;
        targetL.y = posStartL.y ;
        targetL.x = GameManager.Instance.tranSideRight.position.x - 1.5f;
        
        targetR = Vector3.zero;
        // Both targets use the left gun's starting height; for example, with posStartL.y = 2 and
        // tranSideLeft.x = -5 the right gun heads to (-3.5, 2, 0).
        targetR.y = posStartL.y;
        targetR.x = GameManager.Instance.tranSideLeft.position.x + 1.5f;


        _controller.moveLineGunSmallRight.SetupBeforMove();
        _controller.moveLineGunSmallLeft.SetupBeforMove();
        currentState = StateMove.MoveTarget;
        Shoot();
    }

    public override void OnUpdate()
    {
        if (_controller.isPartLeftDie && _controller.isPartRightDie)
        {
            return;
        }

        base.OnUpdate();

        if(currentState == StateMove.MoveTarget)
        {
            _controller.moveLineGunSmallRight.MoveToTargetWithTime(_controller.listGunSmalll[0].transform, targetR, 1.5f, OnMoveGunRightCompleted);
            _controller.moveLineGunSmallLeft.MoveToTargetWithTime(_controller.listGunSmalll[1].transform, targetL, 1.5f, OnMoveGunLeftCompleted);
        }
        else
        {
            _controller.moveLineGunSmallRight.MoveToTargetWithTime(_controller.listGunSmalll[0].transform, posStartR, 1.5f, OnMoveGunRightCompleted);
            _controller.moveLineGunSmallLeft.MoveToTargetWithTime(_controller.listGunSmalll[1].transform, posStartL, 1.5f, OnMoveGunLeftCompleted);
        }
        
    }

    private void OnMoveGunLeftCompleted()
    {
        switch (currentState)
        {
            case StateMove.MoveBack:
                _controller.fsmGunSmallBoss.ChangeToStateId(3);
                break;
            case StateMove.MoveTarget:
                currentState = StateMove.MoveBack;
                _controller.moveLineGunSmallLeft.SetupBeforMove();
                _controller.moveLineGunSmallRight.SetupBeforMove();
                Shoot();
                break;
        }
    }

    /// <summary>
    /// The right gun's arrival only resets its mover, since phase changes come from the left gun
    /// alone.
    /// </summary>
    private void OnMoveGunRightCompleted()
    {
        _controller.moveLineGunSmallRight.SetupBeforMove();
    }
    /// <summary>
    /// Fires wave 0 of each active gun in listGuns[5] to [8], with its shot effect and both
    /// animators' Gun flag, unless isActionIngame is false.
    /// </summary>
    private void Shoot()
    {
        if (!GameController.Instance.isActionIngame)
        {
            return;
        }

        for (int i = 5; i < 9; i++)
        {
            MultiBulletController bullet = (MultiBulletController)_controller.listGuns[i].bulletController;

            if (_controller.listGuns[i].gameObject.activeSelf)
            {
                _controller.listGuns[i].ActiveFXShot();
                bullet.listWave[0].Shot();
                _controller.animatorGunLeft.SetBool("Gun", true);
                _controller.animatorGunRight.SetBool("Gun", true);
            }
        }
    }

    public override void OnExit()
    {
        base.OnExit();

        _controller.animatorGunLeft.SetBool("Gun", false);
        _controller.animatorGunRight.SetBool("Gun", false);
    }
}
