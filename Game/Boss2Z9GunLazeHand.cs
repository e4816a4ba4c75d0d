/*
 * Runs a laser attack in which the boss moves while beams from its two guns bounce off the side
 * walls and reach the floor. Every frame the endpoints are recomputed from the current gun
 * positions. For the first half second only the warning lines follow them; after that the laser
 * lines take over and are checked against the ship. Meanwhile moveLineBody carries the boss to
 * random destinations, one second per leg, alternating between the screen halves. After three
 * seconds a coroutine clears the lines and the animation and asks the controller for the next
 * state.
 */
using System.Collections;
using UnityEngine;

public class Boss2Z9GunLazeHand : FSMActionBoss
{
    private Miniboss2Zone9Controller _controller;

    private Vector3 target;
    private float time;
    /// <summary>
    /// This is false during the warning half second and true after it. It decides whether warning
    /// lines or laser lines are updated.
    /// </summary>
    private bool isActiveLaze;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (Miniboss2Zone9Controller)enemyController;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        
        time = 0;
        // The points are computed before the warnings are enabled, so the warnings never show
        // positions left over from an earlier attack.
        GetPointsLaze();
        SetPositionWarningLaze();
        
        _controller.lineWarningL1.gameObject.SetActive(true);
        _controller.lineWarningL2.gameObject.SetActive(true);

        StartCoroutine(ChangeState());

        // The mover is reset before every leg; OnMoveCompleted repeats this reset together with a
        // new target.
        _controller.moveLineBody.SetupBeforMove();
        target = GetDestination();

        isActiveLaze = false;

        _controller.animator.SetBool("isLazeHandGun", true);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        
        GetPointsLaze();

        SetPositionWarningLaze();

        SetPositionLaze();
        
        // Each leg takes one second. On arrival, OnMoveCompleted picks a new target, so the boss
        // keeps moving for the whole state.
        _controller.moveLineBody.MoveToTargetWithTime(_controller.transform, target, 1, OnMoveCompleted);
    }

    private void GetPointsLaze()
    {
        // L1 belongs to the right gun and L2 to the left gun. Each gets a wall hit point at its
        // gun angle and then a floor point that follows from the hit point.
        _controller.point1LazeL1 = _controller.GetPoint1GunLazeRight(_controller.angleGunRight);
        _controller.point2LazeL1 = _controller.GetPoint2GunLazeRight(_controller.point1LazeL1, _controller.angleGunRight);
        
        _controller.point1LazeL2 = _controller.GetPoint1GunLazeLeft(_controller.angleGunLeft);
        _controller.point2LazeL2 = _controller.GetPoint2GunLazeLeft(_controller.point1LazeL2, _controller.angleGunLeft);
    }

    private void SetPositionLaze()
    {
        // The timer counts from OnEnter. For the first 0.5 seconds the method returns early and
        // only the warnings move.
        time += Time.deltaTime;
        if (time < .5f)
        {
            return;
        }

        _controller.SetLineRenderer(_controller.lineLazeL1, _controller.transGunRight.position, _controller.point1LazeL1, _controller.point2LazeL1);
        _controller.SetLineRenderer(_controller.lineLazeL2, _controller.transGunLeft.position, _controller.point1LazeL2, _controller.point2LazeL2);

        
        
        // The swap from warning lines to laser lines happens only once, on the first frame past
        // half a second.
        if (!isActiveLaze)
        {
            isActiveLaze = true;
            
            _controller.lineLazeL1.gameObject.SetActive(true);
            _controller.lineLazeL2.gameObject.SetActive(true);
            
            _controller.lineWarningL1.gameObject.SetActive(false);
            _controller.lineWarningL2.gameObject.SetActive(false);
        }

        // After death the lasers are still drawn, but they no longer deal damage.
        if (_controller.isDie)
        {
            return;
        }

        // Each three-point line is tested as two segments: gun to wall, then wall to floor.
        _controller.CheckColliderWithPlayer(_controller.lineLazeL1.GetPosition(0), _controller.lineLazeL1.GetPosition(1));
        _controller.CheckColliderWithPlayer(_controller.lineLazeL1.GetPosition(1), _controller.lineLazeL1.GetPosition(2));

        _controller.CheckColliderWithPlayer(_controller.lineLazeL2.GetPosition(0), _controller.lineLazeL2.GetPosition(1));
        _controller.CheckColliderWithPlayer(_controller.lineLazeL2.GetPosition(1), _controller.lineLazeL2.GetPosition(2));
    }

    private void SetPositionWarningLaze()
    {
        if (isActiveLaze)
        {
            return;
        }
        
        _controller.SetLineRenderer(_controller.lineWarningL1, _controller.transGunRight.position, _controller.point1LazeL1,
            _controller.point2LazeL1);

        _controller.SetLineRenderer(_controller.lineWarningL2, _controller.transGunLeft.position, _controller.point1LazeL2,
            _controller.point2LazeL2);
    }

    protected void OnMoveCompleted()
    {
        _controller.moveLineBody.SetupBeforMove();
        target = GetDestination();
    }

    IEnumerator ChangeState()
    {
        yield return new WaitForSeconds(3);
        
        _controller.animator.SetBool("isLazeHandGun", false);

        _controller.lineLazeL1.gameObject.SetActive(false);
        _controller.lineLazeL2.gameObject.SetActive(false);
        
        _controller.lineWarningL1.gameObject.SetActive(false);
        _controller.lineWarningL2.gameObject.SetActive(false);
        
        _controller.ChangState(3);
    }

    /// <summary>
    /// If the boss is at x ≥ 0, the target x is chosen between 1 unit inside the left side and 0;
    /// otherwise between 1 and 1 unit inside the right side. For example, with the sides at ±5 and
    /// the boss at x = 2, the target x falls in [-4, 0]. The y is chosen between 3 and 1.5 below
    /// the top edge.
    /// </summary>
    public virtual Vector3 GetDestination()
    {
        Vector3 des = Vector3.zero;

        if (_controller.transform.position.x >= 0)
        {
            des.x = Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + 1, 0);
        }
        else
        {
            des.x = Random.Range(1, Singleton<GameManager>.Instance.tranSideRight.position.x - 1);
        }

        des.y = Random.Range(3, Singleton<GameManager>.Instance.tranSideTop.position.y - 1.5f);

        return des;
    }
}
