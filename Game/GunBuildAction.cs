/*
 * Boss state action for Miniboss1Zone9Controller that pulls the two small guns onto build points
 * beside the body, fires from them, then sends them back out. In the MoveIn phase, OnUpdate moves
 * listGunSmalll[1] and [0] toward listTranGunSmallBuild[1] and [0] over 1 s. Once both completion
 * callbacks have fired, the guns are parented to the boss and a six-shot burst starts. ChangeMove
 * switches to MoveOut after 8 s, unparents the guns and aims them 1.5 units inside each screen
 * side. When the left gun finishes moving out, fsmGunSmallBoss goes to state 1. With both parts
 * dead, movement and shooting are skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GunBuildAction : FSMActionBoss
{
    private enum StateMove
    {
        MoveIn,
        MoveOut,
    }

    Miniboss1Zone9Controller _controller;
    private bool isLeftMoveCompleted = false;
    private bool isRightMoveCompleted = false;
    private bool isBuild;
    private StateMove state;
    private float time;
    private Vector3 targetLeft;
    private Vector3 targetRight;

    private float timeBuild = 3f;

    public override void OnEnter()
    {
        state = StateMove.MoveIn;
        _controller = (Miniboss1Zone9Controller)enemyController;
        // With both parts dead, OnEnter returns before base.OnEnter and before ChangeMove starts,
        // and OnUpdate returns early on the same test.
        if (_controller.isPartLeftDie && _controller.isPartRightDie)
        {
            return;
        }

        base.OnEnter();
        // isMoveRandom stays off while the guns travel in and is turned back on once they are
        // attached.
        _controller.isMoveRandom = false;
        _controller.moveLineGunSmallLeft.SetupBeforMove();
        _controller.moveLineGunSmallRight.SetupBeforMove();
        isLeftMoveCompleted = false;
        isRightMoveCompleted = false;
        isBuild = true;
        StartCoroutine(ChangeMove());
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        if (_controller.isPartLeftDie && _controller.isPartRightDie)
        {
            return;
        }

        switch (state)
        {
            case StateMove.MoveIn:
                _controller.moveLineGunSmallLeft.MoveToTargetWithTime(_controller.listGunSmalll[1].transform, _controller.listTranGunSmallBuild[1].position, 1f, OnMoveCompletedGunLeft);
                _controller.moveLineGunSmallRight.MoveToTargetWithTime(_controller.listGunSmalll[0].transform, _controller.listTranGunSmallBuild[0].position, 1f, OnMoveCompletedGunRight);
                
                // Clearing isLeftMoveCompleted keeps this block from repeating on the next frame
                // unless the left callback fires again, so reparenting and Shoot run once per
                // arrival.
                if (isLeftMoveCompleted && isRightMoveCompleted)
                {
                    isLeftMoveCompleted = false;

                    // The loop bound is listTranGunSmallBuild.Count, so listGunSmalll needs at
                    // least that many entries.
                    for (int i = 0; i < _controller.listTranGunSmallBuild.Count; i++)
                    {
                        _controller.listGunSmalll[i].transform.parent = _controller.gameObject.transform;
                    }
                    _controller.isMoveRandom = true;

                    // When isActionIngame is false, the guns still attach but no burst is fired.
                    if (!GameController.Instance.isActionIngame)
                    {
                        return;
                    }

                    StartCoroutine(Shoot());
                }
                break;
            case StateMove.MoveOut:
                _controller.moveLineGunSmallLeft.MoveToTargetWithTime(_controller.listGunSmalll[1].transform, targetLeft, 1f, OnMoveCompletedGunLeft);
                _controller.moveLineGunSmallRight.MoveToTargetWithTime(_controller.listGunSmalll[0].transform, targetRight, 1f, OnMoveCompletedGunRight);
                break;
        }
      
    }

    /// <summary>
    /// Runs once per entry and switches to MoveOut after 8 s; for example, with tranSideLeft.x = -5
    /// the left gun heads to (-3.5, 1, 0).
    /// </summary>
    IEnumerator ChangeMove()
    {
        yield return new WaitForSeconds(8f);

        state = StateMove.MoveOut;
        targetLeft = new Vector3(GameManager.Instance.tranSideLeft.position.x + 1.5f, 1f, 0);
        targetRight = new Vector3(GameManager.Instance.tranSideRight.position.x - 1.5f, 1f, 0);
        _controller.moveLineGunSmallLeft.SetupBeforMove();
        _controller.moveLineGunSmallRight.SetupBeforMove();

        // Unparenting lets the guns move independently of the boss body again.
        for (int i = 0; i < _controller.listTranGunSmallBuild.Count; i++)
        {
            _controller.listGunSmalll[i].transform.parent = null;
        }
    }

    /// <summary>
    /// In MoveIn this snaps the left gun exactly onto its build point. In MoveOut it hands over to
    /// fsmGunSmallBoss state 1, so the left gun's arrival alone ends the phase.
    /// </summary>
    void OnMoveCompletedGunLeft()
    {
        switch (state)
        {
            case StateMove.MoveIn:
                _controller.listGunSmalll[1].transform.position = _controller.listTranGunSmallBuild[1].position;
                isLeftMoveCompleted = true;
                break;
            case StateMove.MoveOut:
                _controller.fsmGunSmallBoss.ChangeToStateId(1);
                break;
        }
    }

    void OnMoveCompletedGunRight()
    {
        switch (state)
        {
            case StateMove.MoveIn:
                _controller.listGunSmalll[0].transform.position = _controller.listTranGunSmallBuild[0].position;
                isRightMoveCompleted = true;
                break;
            case StateMove.MoveOut:
                break;
        }
    }

    /// <summary>
    /// Fires six rounds 0.7 s apart, each firing wave 2 of listGuns[6] and [7] when that gun object
    /// is active; the casts require both to hold a MultiBulletController.
    /// </summary>
    IEnumerator Shoot()
    {
        for (int i = 0; i < 6; i++)
        {
            MultiBulletController bullet = (MultiBulletController)_controller.listGuns[6].bulletController;

            if (_controller.listGuns[6].gameObject.activeSelf)
            {
                bullet.listWave[2].Shot();
            }

            MultiBulletController multiBullet = (MultiBulletController)_controller.listGuns[7].bulletController;

            if (_controller.listGuns[7].gameObject.activeSelf)
            {
                multiBullet.listWave[2].Shot();
            }

            yield return new WaitForSeconds(0.7f);
        }
    }
}
