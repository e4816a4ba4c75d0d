/*
 * Boss state action that sweeps the two small guns of Miniboss1Zone9Controller along the screen
 * edges, fires during the sweep, and brings them to (-3, 1, 0) and (3, 1, 0). Each gun has its own
 * StateMove cursor. OnUpdate moves both guns toward their current targets at speed 2 every frame,
 * and each completion callback advances that gun's cursor, sets its next target and calls
 * SetupBeforMove. The left gun is placed at the bottom-left outside the edge, steps in, climbs the
 * left side and steps out. The right gun steps in along the top, drops down the right side, steps
 * out and is placed at the top-right. When both reach Finish, fsmGunSmallBoss moves to state 2.
 */
using UnityEngine;

public class GunOutScreenAction : FSMActionBoss
{
    private enum StateMove
    {
        MoveStart,
        MoveIn,
        MoveAttack,
        MoveOut,
        MoveEnd,
        Finish,

    }

    private Miniboss1Zone9Controller _enemyController;

    private bool isGunLeftMoveFinished = false;
    private bool isGunRightMoveFinished = false;
    private float currentAngleLeft;
    private float currentAngleRight;

    /// <summary>
    /// These are the starting rotation angles for the left and right guns; each becomes 0 when that
    /// gun starts its MoveEnd leg.
    /// </summary>
    private float angleGunLeft = 42;
    private float angleGunRight = -42;
    private StateMove currentStateGunLeft = StateMove.MoveStart;
    private StateMove currentStateGunRight = StateMove.MoveStart;

    private Vector3 targetLeft;
    private Vector3 targetRight;

    public override void OnEnter()
    {
        isGunLeftMoveFinished = false;
        isGunRightMoveFinished = false;
        _enemyController = (Miniboss1Zone9Controller)enemyController;
        // With both parts dead, OnEnter leaves before resetting the cursors or calling
        // base.OnEnter, and OnUpdate returns early on the same test.
        if (_enemyController.isPartLeftDie && _enemyController.isPartRightDie)
        {
            return;
        }
        currentStateGunLeft = StateMove.MoveStart;
        currentStateGunRight = StateMove.MoveStart;
        // Both guns first head to y = 4.4, half a unit outside their screen side; for example,
        // with tranSideLeft.x = -5 the left target is (-5.5, 4.4, 0).
        targetLeft = new Vector3(GameManager.Instance.tranSideLeft.position.x - 0.5f, 4.4f, 0);
        targetRight = new Vector3(GameManager.Instance.tranSideRight.position.x + 0.5f, 4.4f, 0);
        _enemyController.moveLineGunSmallLeft.SetupBeforMove();
        _enemyController.moveLineGunSmallRight.SetupBeforMove();
        base.OnEnter();
        currentAngleLeft = angleGunLeft;
        currentAngleRight = angleGunRight;
    }

    public override void OnUpdate()
    {
        if (_enemyController.isPartLeftDie && _enemyController.isPartRightDie)
        {
            return;
        }

        base.OnUpdate();

        _enemyController.moveLineGunSmallLeft.MoveToTargetWithSpeed(_enemyController.listGunSmalll[1].transform, targetLeft, 2f, OnMoveCompletedGunLeft);
        _enemyController.moveLineGunSmallRight.MoveToTargetWithSpeed(_enemyController.listGunSmalll[0].transform, targetRight, 2f, OnMoveCompletedGunRight);

        // Clearing only the left flag keeps ChangeToStateId(2) from firing on every later frame
        // unless the left gun finishes again.
        if (isGunLeftMoveFinished && isGunRightMoveFinished)
        {
            isGunLeftMoveFinished = false;
            _enemyController.fsmGunSmallBoss.ChangeToStateId(2);
        }

        // Each gun's rotation is driven every frame from its current angle, which switches from
        // ±42 to 0 on the MoveEnd leg.
        _enemyController.RotationFollowTarget(currentAngleLeft, _enemyController.listGunSmalll[1].transform, 5f);
        _enemyController.RotationFollowTarget(currentAngleRight, _enemyController.listGunSmalll[0].transform, 5f);
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    void OnMoveCompletedGunLeft()
    {
        switch (currentStateGunLeft)
        {
            // After reaching the top-left point, the left gun is placed directly at y = -5 just
            // outside the left edge, so its next legs start from the bottom.
            case StateMove.MoveStart:
                targetLeft.y = -5f;

                _enemyController.listGunSmalll[1].transform.position = targetLeft;
                currentStateGunLeft = StateMove.MoveIn;
                _enemyController.moveLineGunSmallLeft.SetupBeforMove();
                break;
            // Steps the gun half a unit onto the screen: x goes from tranSideLeft.x - 0.5 to
            // tranSideLeft.x + 0.5.
            case StateMove.MoveIn:
                targetLeft.x = GameManager.Instance.tranSideLeft.position.x + 0.5f;
                _enemyController.moveLineGunSmallLeft.SetupBeforMove();

                currentStateGunLeft = StateMove.MoveAttack;
                break;
            // The gun climbs to y = 5 along the left edge, and Shoot fires as the climb begins.
            case StateMove.MoveAttack:
                targetLeft.y = 5f;
                _enemyController.moveLineGunSmallLeft.SetupBeforMove();

                currentStateGunLeft= StateMove.MoveOut;
                Shoot();                

                break;
            case StateMove.MoveOut:
                targetLeft.x = GameManager.Instance.tranSideLeft.position.x - 0.5f;
                _enemyController.moveLineGunSmallLeft.SetupBeforMove();
                currentStateGunLeft = StateMove.MoveEnd;
                _enemyController.animatorGunLeft.SetBool("Gun", false);
                break;
            // The last leg heads to (-3, 1, 0); the next completion, in Finish, sets the left done
            // flag.
            case StateMove.MoveEnd:
                targetLeft = new Vector3(-3f, 1f, 0);
                _enemyController.moveLineGunSmallLeft.SetupBeforMove();
                currentStateGunLeft = StateMove.Finish;
                currentAngleLeft = 0f;
                break;
            case StateMove.Finish:
                isGunLeftMoveFinished = true;
                break;
        }
    }

    void OnMoveCompletedGunRight()
    {
        switch (currentStateGunRight)
        {
            // The right gun keeps y = 4.4 and steps in to tranSideRight.x - 0.5 along the top.
            case StateMove.MoveStart:
                currentStateGunRight = StateMove.MoveIn;
                _enemyController.moveLineGunSmallRight.SetupBeforMove();
                targetRight.x = GameManager.Instance.tranSideRight.position.x - 0.5f;
                break;
            // No new target is set here, so the next leg aims at the same point; Shoot fires while
            // the gun is at the top-right.
            case StateMove.MoveIn:
                _enemyController.moveLineGunSmallRight.SetupBeforMove();
                
                currentStateGunRight = StateMove.MoveAttack;
                Shoot();
                break;
            // The right gun descends the right edge to y = -5.
            case StateMove.MoveAttack:
                targetRight.y = -5f;
                _enemyController.moveLineGunSmallRight.SetupBeforMove();
                currentStateGunRight = StateMove.MoveOut;
                break;
            case StateMove.MoveOut:
                targetRight.x = GameManager.Instance.tranSideRight.position.x + 0.5f;
                _enemyController.moveLineGunSmallRight.SetupBeforMove();
                currentStateGunRight = StateMove.MoveEnd;
                _enemyController.animatorGunRight.SetBool("Gun", false);
                
                break;
            // The right gun is placed at (tranSideRight.x - 0.5, 5, 0) before its last leg to (3,
            // 1, 0).
            case StateMove.MoveEnd:
                _enemyController.listGunSmalll[0].transform.position = new Vector3(GameManager.Instance.tranSideRight.position.x - 0.5f, 5f, 0);

                targetRight = new Vector3(3f, 1f, 0);
                _enemyController.moveLineGunSmallRight.SetupBeforMove();
                currentStateGunRight = StateMove.Finish;
                currentAngleRight = 0f;
                break;
            case StateMove.Finish:
                isGunRightMoveFinished = true;
                break;
        }
    }

    /// <summary>
    /// Fires wave 1 of each active gun in listGuns[5] to [8] and sets both animators' Gun flag.
    /// Each gun's path calls it once, so a run fires two volleys. Each gun's MoveOut completion
    /// clears its own flag.
    /// </summary>
    private void Shoot()
    {
        if (!GameController.Instance.isActionIngame)
        {
            return;
        }

        for (int i = 5; i < 9; i++)
        {
            MultiBulletController bullet = (MultiBulletController)_enemyController.listGuns[i].bulletController;

            if (_enemyController.listGuns[i].gameObject.activeSelf)
            {

                bullet.listWave[1].Shot();
                _enemyController.animatorGunRight.SetBool("Gun", true);
                _enemyController.animatorGunLeft.SetBool("Gun", true);
                _enemyController.listGuns[i].ActiveFXShot();
            }
        }
    }
}
