/*
 * Runs a timed boss attack in which each gun's laser runs from the gun to a side marker's x, then
 * down to the bottom marker's y, while bullet waves fire on a schedule. OnEnter collapses and
 * shows the LineRenderers and starts the wave coroutine. Each OnUpdate until TIME_ATTACK passes
 * rebuilds every gun's two bounce points from its z rotation, redraws the lines and tests both
 * segments against the ship. Hits feed a shared damage timer.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class MB1Z11ZigzacLaserAction : FSMActionBoss
{
    private MiniBoss1Z11Controller _controller;
    [SerializeField]
    private float TIME_ATTACK;
    [SerializeField]
    private float TIME_BETWEEN_ROCKET;
    [SerializeField]
    private float damageLaserPercent;
    [SerializeField]
    private LineRenderer[] lasers;
    public GameObject[] startPoints;
    public Vector3[] sidePoints;    //điểm cạnh
    public Vector3[] bottomPoints;  //điểm đáy
    private bool isAttacking;
    private float timeCounter;
    private float damage;
    private Vector3 sidePoint;
    private float rotation;
    /// <summary>
    /// Shared by all lasers and advanced only in frames where one touches the ship. It is not reset
    /// in OnEnter, so leftover time carries into the next attack.
    /// </summary>
    private float time = 0f;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss1Z11Controller)enemy;

        //Gán điểm laze
        sidePoints = new Vector3[startPoints.Length];
        bottomPoints = new Vector3[startPoints.Length];

        // Fixed at Init from the ship's maxHp at that moment; for example, 0.05 of 400 gives 20
        // per tick.
        damage = damageLaserPercent * Singleton<GameController>.Instance.shipController.maxHp;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        ResetLasers();
        ShowLasers(true);
        isAttacking = true;
        timeCounter = 0;
        
        StartCoroutine(IEAttackHomingRocket());
    }
    public override void OnUpdate()
    {
        base.OnUpdate();
        if (isAttacking)
        {
            timeCounter += Time.deltaTime;
            // The frame that passes TIME_ATTACK still runs the point update, redraw and damage
            // check below, because those calls sit outside this branch.
            if (timeCounter > TIME_ATTACK)
            {
                isAttacking = false;
                ShowLasers(false);
                ChangeState();
            }

            GetPointsLaser();
            UpdateLineRenderer();
        }
    }
    private IEnumerator IEAttackHomingRocket()
    {
        for(int i = 0; i <6; i++)
        {
            // Cycles wave indexes 1, 2, 3, 4, 1, 2 over the six shots, independent of TIME_ATTACK,
            // so listWave needs at least five entries.
            int index = 1 + i % 4;
            _controller._multiBulletController.listWave[index].Shot();
            yield return new WaitForSeconds(TIME_BETWEEN_ROCKET);
        }      
    }

    private void ChangeState()
    {
        _controller._animator.SetInteger("Layer1_Param", -1);
        _controller._animator.SetTrigger("Layer1_Idle");
        _controller._animator.SetInteger("Layer2_Param", -1);
        _controller._animator.SetTrigger("Layer2_Idle");
        _controller.ChangeAttackState();
    }
    private void ResetLasers()
    {
        lasers.ToList().ForEach(x => SetLineRenderer(x, Vector3.zero, Vector3.zero, Vector3.zero));
    }
    //thể hiện laser
    private void ShowLasers(bool isShow)
    {
        lasers.ToList().ForEach(x => x.gameObject.SetActive(isShow));
    }
    private void GetPointsLaser()
    {
        for (int i = 0; i < startPoints.Length; i++)
        {
            // The gun's angle about z, in radians for the Tan calls below.
            rotation = startPoints[i].transform.eulerAngles.z * Mathf.Deg2Rad;
            // Only gun 0 uses the left-marker formulas; all later guns use the right.
            if (i < 1)
            {
                sidePoint = GetPoint1GunLazeLeft(startPoints[i].transform, rotation);
                sidePoints[i] = sidePoint;
                bottomPoints[i] = GetPoint2GunLazeLeft(sidePoint, rotation);
            }
            else
            {
                sidePoint = GetPoint1GunLazeRight(startPoints[i].transform, rotation);
                sidePoints[i] = sidePoint;
                bottomPoints[i] = GetPoint2GunLazeRight(sidePoint, rotation);
            }
        }
    }
    private void UpdateLineRenderer()
    {
        for (int i = 0; i < lasers.Length; i++)
        {
            SetLineRenderer(lasers[i], startPoints[i].transform.position, sidePoints[i], bottomPoints[i]);
        }

        CheckDamageToPlayer();
    }

    private void SetLineRenderer(LineRenderer line, Vector3 point1, Vector3 point2, Vector3 point3)
    {
        line.SetPosition(0, point1);
        line.SetPosition(1, point2);
        line.SetPosition(2, point3);
    }

    private void CheckDamageToPlayer()
    {
        if (_controller.isDie)
        {
            return;
        }
        for (int i = 0; i < lasers.Length; i++)
        {
            CheckColliderWithPlayer(lasers[i]);
        }
    }
    public void CheckColliderWithPlayer(LineRenderer line)
    {
        Vector2 point = line.GetPosition(0),
                point1 = line.GetPosition(1),
                point2 = line.GetPosition(2);

        if (CheckColliderInLine(point, point1) || CheckColliderInLine(point1, point2))
        {
            SetDamPersecond();
        }
    }
    private bool CheckColliderInLine(Vector2 point1, Vector2 point2)
    {
        // Half the absolute 2D cross product of (point1 - point2) and (ship - point2), which is
        // the area of the triangle formed by the segment and the ship.
        float triangleArea = Mathf.Abs((point1.y - point2.y) * (Singleton<GameController>.Instance.shipController.shipData.transformShip.position.x - point2.x)
                - (point1.x - point2.x) * (Singleton<GameController>.Instance.shipController.shipData.transformShip.position.y - point2.y)) / 2;
        Vector3 subTractPoint = point1 - point2;
        // Squared segment length. Below, (2·area)² divided by it is the squared distance from the
        // ship to the line. Example: point1 (0,4), point2 (0,0) and ship (1,2) give area 2 and
        // length² 16, so 16/16 = 1.
        float distanceLine = subTractPoint.sqrMagnitude;
        //Khoảng cách giữa điểm đến đường thng
        float disPlayerTotarget = triangleArea * triangleArea * 4f / distanceLine;
        // Only a ship beside the segment itself, between its two points, is in the laser.
        float along = Vector3.Dot(Singleton<GameController>.Instance.shipController.shipData.transformShip.position - (Vector3)point2, subTractPoint);
        // distanceDamLazeL is compared with a squared distance, and along must fall in [0,
        // length²] (8 of 16 in the example above). A zero-length segment gives 0/0 = NaN, which
        // fails the test.
        if (disPlayerTotarget < Singleton<GameManager>.Instance.enemyConfig.distanceDamLazeL && along >= 0 && along <= distanceLine)
        {
            return true;
        }
        return false;
    }
    private void SetDamPersecond()
    {
        // Called once per touching laser, so two lasers on the ship in the same frame fill the
        // timer twice as fast.
        time += Time.deltaTime;
        if (time > Singleton<GameManager>.Instance.enemyConfig.timeDamPersecond)
        {
            time = 0f;
            Singleton<GameController>.Instance.shipController.HP(damage, true);
        }
    }
    public Vector3 GetPoint1GunLazeRight(Transform gunRight, float angle)
    {
        Vector3 pointSideRight = Vector3.zero;
        pointSideRight.x = Singleton<GameManager>.Instance.tranSideRight.position.x;
        pointSideRight.y = gunRight.position.y;

        float dist = Vector3.Distance(gunRight.position, pointSideRight);
        float dist1 = dist * Mathf.Tan(angle);

        Vector3 startPoint1 = Vector3.zero;
        startPoint1.x = Singleton<GameManager>.Instance.tranSideRight.position.x;
        // The side point sits run × tan(angle) below the gun, with the sign kept. Gun x 1, marker
        // x 3 and 45° give run 2 and a point 2 lower; a negative tangent puts it above.
        startPoint1.y = pointSideRight.y - dist1;
        return startPoint1;
    }
    public Vector3 GetPoint2GunLazeRight(Vector3 p2, float angle)
    {
        Vector3 pointBotton = Vector3.zero;
        pointBotton.x = Singleton<GameManager>.Instance.tranSideRight.position.x;
        pointBotton.y = Singleton<GameManager>.Instance.tranSideBottom.position.y;

        // The side-to-corner distance times the same tangent is the bottom point's offset left of
        // the marker: side y -2, bottom y -5 and tan 1 put it 3 left.
        float dist = Vector3.Distance(p2, pointBotton);
        float dist1 = dist * Mathf.Tan(angle);

        Vector2 startPoint2 = Vector3.zero;
        startPoint2.x = pointBotton.x - dist1;
        startPoint2.y = pointBotton.y;
        return startPoint2;
    }
    public Vector3 GetPoint1GunLazeLeft(Transform gunLeft, float angle)
    {
        Vector3 pointSideLeft = Vector3.zero;
        pointSideLeft.x = Singleton<GameManager>.Instance.tranSideLeft.position.x;
        pointSideLeft.y = gunLeft.position.y;

        float dist = Vector3.Distance(gunLeft.position, pointSideLeft);
        float dist1 = dist * Mathf.Tan(angle);

        Vector3 startPoint1 = Vector3.zero;
        startPoint1.x = Singleton<GameManager>.Instance.tranSideLeft.position.x;
        // The absolute value is used here, so the left side point is never above the gun.
        startPoint1.y = pointSideLeft.y - Mathf.Abs(dist1);
        return startPoint1;
    }
    public Vector3 GetPoint2GunLazeLeft(Vector3 p2, float angle)
    {
        Vector3 pointBotton = Vector3.zero;
        pointBotton.x = Singleton<GameManager>.Instance.tranSideLeft.position.x;
        pointBotton.y = Singleton<GameManager>.Instance.tranSideBottom.position.y;

        float dist = Vector3.Distance(p2, pointBotton);
        float dist1 = dist * Mathf.Tan(angle);

        Vector2 startPoint2 = Vector3.zero;
        // The absolute offset is used again, so the bottom point never lies left of the left
        // marker.
        startPoint2.x = pointBotton.x + Mathf.Abs(dist1);
        startPoint2.y = pointBotton.y;
        return startPoint2;
    }
}
