/*
 * Drives the zone boss. It owns the state machine, the laser and warning lines and their shared
 * endpoints, the split parts and the shield count. UpdateEnemy ticks the boss state machine and
 * every spawned part's state machine. When the shield count drops to 1, it switches once to the
 * move-out state and freezes random state changes. While isCheckCollisionLaze is set, it also
 * checks the four laser lines for damage. States call ChangState, which draws the next state from
 * a shuffle bag; the bag depends on whether both split parts are alive. The laser geometry helpers
 * compute wall and floor bounce points from the screen sides and the gun transforms.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Miniboss2Zone9Controller : EnemyMoveStraight
{
    public FSMBoss fsmController;
    public MoveLineAction moveLineBody;
    public MultiBulletController bulletController;

    [SerializeField] public LineRenderer lineWarningL1;
    [SerializeField] public LineRenderer lineWarningL2;
    [SerializeField] public LineRenderer lineWarningL3;
    [SerializeField] public LineRenderer lineWarningL4;
    public LineRenderer lineLazeL1;
    public LineRenderer lineLazeL2;
    public LineRenderer lineLazeL3;
    public LineRenderer lineLazeL4;

    public Transform transLineLeft;
    public Transform transLineRight;

    public Transform transGunLeft;
    public Transform transGunRight;
    
    /// <summary>
    /// These endpoints are written by the attack states and read back when the warning lines and
    /// then the live laser lines are drawn.
    /// </summary>
    [HideInInspector] public Vector3 point1LazeL1;
    [HideInInspector] public Vector3 point2LazeL1;
    [HideInInspector] public Vector3 point1LazeL2;
    [HideInInspector] public Vector3 point2LazeL2;

    [HideInInspector] public Vector3 point1LazeR1;
    [HideInInspector] public Vector3 point2LazeR1;
    [HideInInspector] public Vector3 point1LazeR2;
    [HideInInspector] public Vector3 point2LazeR2;

    public float angleGunRight = 38.8f;
    public float angleGunLeft = -38.8f;

    public ShieldBoss2Z9 shieldBoss;

    /// <summary>
    /// listState1 serves as both the template and the bag, and it is refilled with 1, 2 and 3. For
    /// the other group, listTmpState2 is the bag and listState2 is the template it is refilled
    /// from.
    /// </summary>
    private List<int> listState1 = new List<int>() {1, 2, 3};
    private List<int> listState2 = new List<int>() {1, 3, 4, 5};

    private List<int> listTmpState1 = new List<int>() {1, 2, 3};
    private List<int> listTmpState2 = new List<int>() {1, 3, 4, 5};
    /// <summary>
    /// This makes the move-out switch in UpdateEnemy happen only once per InitInfor.
    /// </summary>
    private bool isChangeStateMoveOut;
    protected bool isStopChangeState;

    public List<EnemyController> listPartEnemy;
    private List<PartMiniboss2Zone9> listPartEnemyBoss;
    private InfoWave info;

    public int countPartLive;

    public int numberShield { get; set; }

    [SerializeField]
    [Header("Laze")]
    private float ratioDmgLaze;
    /// <summary>
    /// The laser damage per tick is ratioDmgLaze times the ship's max HP; for example, 0.1 × 200 =
    /// 20.
    /// </summary>
    private float dmgLaze;
    public bool isCheckCollisionLaze;

    public Animator animator;
    public Collider2D boxBody;

    public DataExplosion explosion;

    public RocketWarningZ9 rocketWarningPrefab;

    private float time;
    private bool isHitPlayer;
    
    /// <summary>
    /// The state machine is initialised here so that InitInfor can start state 0 on it.
    /// </summary>
    private void Awake()
    {
        fsmController.Init(this);
    }

    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        info = infoWave;
        fsmController.StartState(0);
        bulletController.InitBullet(this, false);
        shieldBoss.gameObject.SetActive(false);
        // While numberShield is above zero, HP ignores all damage.
        numberShield = 2;
        isChangeStateMoveOut = false;
        isStopChangeState = false;

        listPartEnemyBoss = new List<PartMiniboss2Zone9>();
        countPartLive = 2;

        isCheckCollisionLaze = false;

        dmgLaze = ratioDmgLaze * Singleton<GameController>.Instance.shipController.maxHp;
        
        explosion.Init();
    }

    public override void UpdateEnemy(Vector3 dir)
    {
        base.UpdateEnemy(dir);
        fsmController.UpdateState();

        for (int i = 0; i < listPartEnemyBoss.Count; i++)
        {
            listPartEnemyBoss[i].fsmController.UpdateState();
        }

        // When the shield count reaches 1, the boss moves to state 6 once and stops random state
        // changes. CheckDiePart releases that stop later.
        if (numberShield == 1 && !isChangeStateMoveOut)
        {
            isChangeStateMoveOut = true;
            fsmController.ChangeToStateId(6);
            isStopChangeState = true;
        }

        if (isCheckCollisionLaze)
        {
            //line left 1
            CheckColliderWithPlayer(lineLazeL1.GetPosition(0), lineLazeL1.GetPosition(1));
            CheckColliderWithPlayer(lineLazeL1.GetPosition(1), lineLazeL1.GetPosition(2));

            //line left 2
            CheckColliderWithPlayer(lineLazeL2.GetPosition(0), lineLazeL2.GetPosition(1));
            CheckColliderWithPlayer(lineLazeL2.GetPosition(1), lineLazeL2.GetPosition(2));

            //line right 1
            CheckColliderWithPlayer(lineLazeL3.GetPosition(0), lineLazeL3.GetPosition(1));
            CheckColliderWithPlayer(lineLazeL3.GetPosition(1), lineLazeL3.GetPosition(2));

            //line right 2
            CheckColliderWithPlayer(lineLazeL4.GetPosition(0), lineLazeL4.GetPosition(1));
            CheckColliderWithPlayer(lineLazeL4.GetPosition(1), lineLazeL4.GetPosition(2));
        }
        
    }

    /// <summary>
    /// Empty, so the boss moves only through the states' moveLineBody calls.
    /// </summary>
    protected override void Move(Vector3 dir)
    {
    }

    // The boss flies off the screen to split, and comes back.
    public override void CheckEnemyOutScreen() { }

    /// <summary>
    /// The idState argument is ignored; the next state comes from a shuffle bag. With both parts
    /// alive, one id from {1, 2, 3} is removed at random, and the bag is refilled when it is empty,
    /// so every id comes up once before any repeats. For example, Random.Range(0, 3) gives 1, so id
    /// 2 is used and {1, 3} remains. Otherwise the bag {1, 3, 4, 5} is used in the same way.
    /// </summary>
    public virtual void ChangState(int idState)
    {
        if (isStopChangeState)
        {
            return;
        }

        int state = 0;

        if (countPartLive == 2)
        {
            if (listState1.Count == 0)
            {
                listState1.Add(1);
                listState1.Add(2);
                listState1.Add(3);
            }

            int index = Random.Range(0, listState1.Count);

            state = listState1[index];
            listState1.Remove(state);
        }
        else
        {
            if (listTmpState2.Count == 0)
            {
                for (int i = 0; i < listState2.Count; i++)
                {
                    listTmpState2.Add(listState2[i]);
                }
            }

            int index = Random.Range(0, listTmpState2.Count);

            state = listTmpState2[index];
            listTmpState2.Remove(state);
        }

        fsmController.ChangeToStateId(state);
    }

    public Vector3 GetPointLeft(bool isTop)
    {
        Vector3 point = Vector3.zero;

        if (isTop)
        {
            // The float Random.Range includes both ends. With the top edge at 6, y falls in [0,
            // 4].
            point.y = Random.Range(0, Singleton<GameManager>.Instance.tranSideTop.position.y - 2);
        }
        else
        {
            point.y = Random.Range(Singleton<GameManager>.Instance.tranSideBottom.position.y + 2, 0);
        }
        
        point.x = Singleton<GameManager>.Instance.tranSideLeft.position.x;

        return point;
    }

    public Vector3 GetPointBottom()
    {
        Vector3 point = Vector3.zero;

        point.y = Singleton<GameManager>.Instance.tranSideBottom.position.y;
        // The floor point stays two units inside each side, so it never lands in a corner.
        point.x = Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + 2,
            Singleton<GameManager>.Instance.tranSideRight.position.x - 2);

        return point;
    }

    public Vector3 GetPointRight(bool isTop)
    {
        Vector3 point = Vector3.zero;

        if (isTop)
        {
            point.y = Random.Range(0, Singleton<GameManager>.Instance.tranSideTop.position.y - 2);
        }
        else
        {
            point.y = Random.Range(Singleton<GameManager>.Instance.tranSideBottom.position.y + 2, 0);
        }
        
        point.x = Singleton<GameManager>.Instance.tranSideRight.position.x;

        return point;
    }
    
    /// <summary>
    /// Positions 0, 1 and 2 are written, so the renderer must have at least three points.
    /// </summary>
    public void SetLineRenderer(LineRenderer line, Vector3 point1, Vector3 point2, Vector3 point3)
    {
        line.SetPosition(0, point1);
        line.SetPosition(1, point2);
        line.SetPosition(2, point3);
    }

    public void ActiveLaze(bool isActive)
    {
        lineLazeL1.gameObject.SetActive(isActive);
        lineLazeL2.gameObject.SetActive(isActive);
        lineLazeL3.gameObject.SetActive(isActive);
        lineLazeL4.gameObject.SetActive(isActive);
    }

    public void ActiveWarningLaze(bool isActive)
    {
        lineWarningL1.gameObject.SetActive(isActive);
        lineWarningL2.gameObject.SetActive(isActive);
        lineWarningL3.gameObject.SetActive(isActive);
        lineWarningL4.gameObject.SetActive(isActive);
    }
    
    /// <summary>
    /// The beam leaves the gun and hits the right wall at the gun angle. The drop is the horizontal
    /// distance to the wall times tan(90° − angle). For example, with a gun 4 units from the wall
    /// and an angle of 38.8°, the drop is 4 × 1.244 ≈ 4.98 below the gun.
    /// </summary>
    public Vector3 GetPoint1GunLazeRight(float angle)
    {
        Vector3 point2 = Vector3.zero;
        point2.x = Singleton<GameManager>.Instance.tranSideRight.position.x;
        point2.y = transGunRight.position.y;

        float distanceP1P2 = Vector3.Distance(transGunRight.position, point2);
        float distanceP2P3 = distanceP1P2 * Mathf.Tan((90 - angle) * Mathf.Deg2Rad);

        Vector3 point3 = Vector3.zero;
        point3.x = Singleton<GameManager>.Instance.tranSideRight.position.x;
        point3.y = point2.y - distanceP2P3;

        return point3;
    }

    /// <summary>
    /// The beam bounces off the wall down to the floor. The floor x lies left of the corner by the
    /// height above the corner times tan(angle). For example, a hit 5 units above the bottom-right
    /// corner at 38.8° lands about 4.02 units left of it.
    /// </summary>
    public Vector3 GetPoint2GunLazeRight(Vector3 p2, float angle)
    {
        Vector3 point1 = Vector3.zero;
        point1.x = Singleton<GameManager>.Instance.tranSideRight.position.x;
        point1.y = Singleton<GameManager>.Instance.tranSideBottom.position.y;

        float distanceP1P2 = Vector3.Distance(p2, point1);
        float distancePoint2Point3 = distanceP1P2 * Mathf.Tan(angle * Mathf.Deg2Rad);

        Vector3 point3 = Vector3.zero;
        point3.x = point1.x - distancePoint2Point3;
        point3.y = point1.y;

        return point3;
    }
    
    /// <summary>
    /// angleGunLeft is negative, so tan(-90-angle) can come out negative. Abs keeps the hit point
    /// below the gun either way.
    /// </summary>
    public Vector3 GetPoint1GunLazeLeft(float angle)
    {
        Vector3 p1 = Vector3.zero;
        p1.x = Singleton<GameManager>.Instance.tranSideLeft.position.x;
        p1.y = transGunLeft.position.y;
        
        float distanceP1P2 = Vector3.Distance(transGunLeft.position,p1);
        
        float distanceP2P3 = distanceP1P2 * Mathf.Tan((-90 - angle) * Mathf.Deg2Rad);
        
        Vector3 p3 = Vector3.zero;
        p3.x = Singleton<GameManager>.Instance.tranSideLeft.position.x;
        p3.y = p1.y - Mathf.Abs(distanceP2P3);

        return p3;
    }

    /// <summary>
    /// This mirrors the right-hand version. Abs turns tan(−38.8°) ≈ −0.804 into a positive offset,
    /// so the floor point lies to the right of the left corner.
    /// </summary>
    public Vector3 GetPoint2GunLazeLeft(Vector3 p2, float angle)
    {
        Vector3 p1 = Vector3.zero;
        p1.x = Singleton<GameManager>.Instance.tranSideLeft.position.x;
        p1.y = Singleton<GameManager>.Instance.tranSideBottom.position.y;

        float distanceP1P2 = Vector3.Distance(p2, p1);
        float distanceP2P3 = distanceP1P2 * Mathf.Tan(angle * Mathf.Deg2Rad);

        Vector3 p3 = Vector3.zero;
        p3.x = p1.x + Mathf.Abs(distanceP2P3);
        p3.y = p1.y;

        return p3;
    }

    /// <summary>
    /// Each prefab is copied at the boss position. Every entry must be a PartMiniboss2Zone9,
    /// because the as cast gives null otherwise and the next line would fail on it.
    /// </summary>
    public void SpawnEnemy()
    {
        for (int i = 0; i < listPartEnemy.Count; i++)
        {
            var part = Instantiate(listPartEnemy[i], transform.position, Quaternion.identity) as PartMiniboss2Zone9;
            part.InitInfor(info);
            part.Init(this);
            listPartEnemyBoss.Add(part);
        }
    }

    /// <summary>
    /// Both parts start alive (countPartLive = 2). At zero the boss restarts at state 0, raises its
    /// shield, turns on its colliders and resumes random state changes.
    /// </summary>
    public void CheckDiePart()
    {
        countPartLive--;

        if (countPartLive == 0)
        {
            fsmController.StartState(0);
            shieldBoss.ActiveShield(this);
            
            ActiveBox(true);
            isStopChangeState = false;
        }
    }

    /// <summary>
    /// triangleArea is the area of the triangle made by the ship and the two points, so
    /// 2*triangleArea/|p1p2| is the ship's distance from the line through them.
    /// triangleArea*triangleArea*4/|p1p2|² is that distance squared. Only a
    /// ship beside the segment itself, between p1 and p2, is in the laser; p1 must differ from p2.
    /// </summary>
    public void CheckColliderWithPlayer(Vector2 point1, Vector2 point2)
    {
        float triangleArea = Mathf.Abs((point1.y - point2.y) * (Singleton<GameController>.Instance.shipController.shipData.transformShip.position.x - point2.x) -
                            (point1.x - point2.x) *
                            (Singleton<GameController>.Instance.shipController.shipData.transformShip.position.y - point2.y)) / 2;
        
        Vector3 segment = point1 - point2;
        float distanceP1P2Sqr = Vector3.SqrMagnitude(segment);
        
        float distancePSqr = triangleArea * triangleArea * 4 / distanceP1P2Sqr;
        float along = Vector3.Dot(Singleton<GameController>.Instance.shipController.shipData.transformShip.position - (Vector3)point2, segment);

        // The threshold is compared with the squared distance, so distanceDamLazeL acts as a
        // squared radius. For example, with p2 = (0, 0), p1 = (4, 0) and the ship at (2, 0.5), the
        // area is 1 and the squared distance is 1 × 4 / 16 = 0.25. The value along is 8, which
        // lies within 0 to 16.
        if (distancePSqr < Singleton<GameManager>.Instance.enemyConfig.distanceDamLazeL && along >= 0 && along <= distanceP1P2Sqr)
        {
            SetDamPersecond();
        }
        else
        {
            isHitPlayer = true;
        }
    }

    protected virtual bool IsCheckCollisonLaze()
    {
        return true;
    }
    
    /// <summary>
    /// Each call adds one deltaTime, so a ship inside several segments in the same frame builds up
    /// time faster. Damage is dealt once the total exceeds timeDamPersecond.
    /// </summary>
    private void SetDamPersecond()
    {
        time += Time.deltaTime;
        if (time > Singleton<GameManager>.Instance.enemyConfig.timeDamPersecond)
        {
            time = 0;
            Singleton<GameController>.Instance.shipController.HP(dmgLaze);
        }
    }

    public void ActiveBox(bool isActive)
    {
        col.enabled = isActive;
        boxBody.enabled = isActive;
    }

    public override void FXExploision()
    {
         explosion.ActiveExplosion();
    }
    
    /// <summary>
    /// The boss moves to state 7 and blocks any further random changes. It turns off laser damage
    /// and its colliders, so nothing hits or is hit during the death animation.
    /// </summary>
    protected override void Die()
    {
         isDie = true;
         isCheckCollisionLaze = false;
    
         Singleton<GameController>.Instance.uiController.topUIPanel.ShowScore(score);

         Singleton<GameController>.Instance.AddCoin(coin);
    
         PlaySoundDestroy();
    
         if (!isSpawnByEnemy)
         {
             Singleton<GameController>.Instance.data.numEnemyDie++;
             Singleton<GameController>.Instance.uiController.uiMissionIngame.ShowMission(TypeUIMission.Kill_All_Enemy,
                 Singleton<GameController>.Instance.data.numEnemyDie);
         }
    
         animator.SetTrigger("die");
         fsmController.ChangeToStateId(7);

         isStopChangeState = true;
    
         Singleton<GameController>.Instance.RemoveEnemy(this, false);

         ActiveBox(false);

         EventManager.Instance.Raise(new EventShakingCamera());
     }
    
    /// <summary>
    /// Damage is ignored while any shield charge remains.
    /// </summary>
    public override void HP(float atk, bool _isDamagePerSecond = false, object obj = null)
    {
        if (numberShield > 0)
        {
            return;
        }
        
        base.HP(atk, _isDamagePerSecond, obj);
    }
}
