/*
 * Runs a segmented dragon boss whose head follows randomly chosen spline paths while a chain of
 * spawned body parts trails behind it each frame. InitInfor spawns the parts in a coroutine, then
 * initializes the FSM and starts the opening MoveStart path. Each path belongs to an attack
 * action: when its tween completes, OnCompleted hands that action id to the FSM, and
 * FinishAttackState later clears it and starts the next random path. Partway through some paths,
 * the shuriken and eye-laser callbacks fire once. While the game is not in action, the head tween
 * is paused and a coroutine resumes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ComponentExtentions;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;

public class BigBossZone11Controller : BattleShip
{
    [Header("===== BigBoss 11 =====")]
    public FSMBoss _fsm;
    public MultiBulletController _bulletController;
    public Animator _animator;
    public DataExplosion _explosion;

    /// <summary>
    /// isLeft is true when the chosen shuriken path's second-to-last node has a negative x.
    /// </summary>
    public delegate void DlgShurikenCallback(bool isLeft);

    public delegate void DlgEyeLaserCallback();

    /// <summary>
    /// DO NOT ASSIGN ANYTHING. Just to show all parts of Bigboss
    /// </summary>
    [SerializeField] [Tooltip("DO NOT ASSIGN ANYTHING. Just to show all parts of Bigboss")]
    private List<EnemyController> listBossParts = new List<EnemyController>();
    
    /// <summary>
    /// Only read in Die, where each entry still active in the hierarchy is told to die and hide.
    /// </summary>
    [HideInInspector]
    public List<BigBossZone11Part>  listFakeParts = new List<BigBossZone11Part>();
    [HideInInspector]
    public List<BigBossZone11FakeDragon> listFakeDragons = new List<BigBossZone11FakeDragon>();

    [SerializeField] [Header("===== Body Parts =====")]
    private float speedFollow;
    [SerializeField]
    private int totalPartNum = 0;
    [SerializeField]
    private GameObject prfArm;
    [SerializeField]
    private GameObject prfBody;
    [SerializeField]
    private GameObject prfBodyGun;
    [SerializeField]
    private GameObject prfTail;

    private BigBossZone11Part _armPart;
    private List<BigBossZone11Part> _bodyGunParts;

    [Header("===== Others =====")]
    [SerializeField]
    private LevelController pathSkill_MoveStart;

    [SerializeField]
    private LevelController pathSkill_BodyHomingRocket;

    [SerializeField]
    private LevelController pathSkill_BodyRandomBullet;

    [SerializeField]
    private LevelController pathSkill_BodyShurikenBullet;

    [SerializeField]
    private LevelController pathSkill_EyeLaser;

    [SerializeField]
    private LevelController pathSkill_HeadSliceWave;

    [SerializeField]
    private LevelController pathSkill_MoveNoAttack;

    [SerializeField]
    private Ease easeMoving;
    //====Setup moving
    private bool isMoving = false;
    private bool isAttacking = false;
    /// <summary>
    /// -1 means no path action is active; Move only drags the body while this is 0 or more.
    /// </summary>
    private int currentActionId = -1;
    private Coroutine coroutineChangeState = null;
    private Coroutine coroutineMoveHead = null;
    private Tweener tweener = null;
    private List<Vector3> nodePoints = new List<Vector3>();
    /// <summary>
    /// Keyed by the int value of EAttackAction; each LevelController supplies the candidate paths
    /// for that action.
    /// </summary>
    private Dictionary<int, LevelController> dicMappingPathSkill;
    //====End Setup moving

    public enum EAttackAction
    {
        MoveStart = 0,
        BodyHomingRocket = 1,
        BodyRandomBullet = 2,
        BodyShurikenBullet = 3,
        EyeLaser = 4,
        HeadSliceWave = 5,
        MoveNoAttack = 6,
    }

    private void Awake()
    {
        // IEMoveHead casts splineAnimator to SplineAnimatorChangePath, so one is added when none
        // is assigned.
        if (splineAnimator == null)
        {
            splineAnimator = gameObject.AddComponent<SplineAnimatorChangePath>();
        }

        dicMappingPathSkill = new Dictionary<int, LevelController>()
        {
            {(int)EAttackAction.MoveStart, pathSkill_MoveStart},
            {(int)EAttackAction.BodyHomingRocket, pathSkill_BodyHomingRocket},
            {(int)EAttackAction.BodyRandomBullet, pathSkill_BodyRandomBullet},
            {(int)EAttackAction.BodyShurikenBullet, pathSkill_BodyShurikenBullet},
            {(int)EAttackAction.EyeLaser, pathSkill_EyeLaser},
            {(int)EAttackAction.HeadSliceWave, pathSkill_HeadSliceWave},
            {(int)EAttackAction.MoveNoAttack, pathSkill_MoveNoAttack},
        };
    }

    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        InitBodyParts();
        _bulletController.InitBullet(this);
        _explosion.Init(); 
        // Head and part colliders stay off until IEInitBodyParts finishes and calls
        // SetupAppearDone(true).
        SetupAppearDone(false);

        // Paired with the RemoveListener in OnDisable.
        EventManager.Instance.AddListener<EventStartIngameState>(OnResumeIngame);
    }

    public override void UpdateEnemy(Vector3 dir)
    {
        base.UpdateEnemy(dir);

        _fsm.UpdateState();
    }

    protected override void Move(Vector3 dir)
    {
        // Replaces base movement: the head is placed by the path tween, and this only pulls the
        // body parts after it.
        if (isMoving && currentActionId >= 0)
        {
            MoveFollowHead();
        }
    }

    protected override void Die()
    {
        isMoving = false;
        if (tweener != null)
        {
            tweener.Pause();
            tweener.Kill();
        }
        
        // Starts at 1 because index 0 of listBossParts is this head.
        for (int i = 1; i < listBossParts.Count; i++)
        {
           ((BigBossZone11Part)listBossParts[i]).DieAndHide();
        }
        for (int i = 0; i < listFakeParts.Count; i++)
        {
            if(listFakeParts[i].gameObject.activeInHierarchy) listFakeParts[i].DieAndHide();
        }
        for (int i = 0; i < listFakeDragons.Count; i++)
        {
            if (listFakeDragons[i].gameObject.activeInHierarchy) listFakeDragons[i].DieAndHide();
        }
        
        isDie = true;
        _explosion.ActiveExplosion();
        EventManager.Instance.Raise(new EventShakingCamera());
        Singleton<GameController>.Instance.RemoveEnemy(this);

        // base.Die runs 2.5 seconds later, leaving time for the explosion and the parts' own
        // deaths.
        StartCoroutine(Helper.StartAction(BaseDie, 2.5f));
    }

    /// <summary>
    /// Left empty, so this boss does no out-of-screen check of its own.
    /// </summary>
    public override void CheckEnemyOutScreen() { }

    private void OnDisable()
    {
        EventManager.Instance.RemoveListener<EventStartIngameState>(OnResumeIngame);
    }

    private void OnResumeIngame(EventStartIngameState _event)
    {
        // While the FSM is running an attack, it owns the boss's motion, so resuming is skipped.
        if (isDie) return;
        if (isAttacking) return;

        if (currentActionId >= 0)
        {
            ResumeMoveHead(true);
        }
        else
        {
            // With no action active, Kill(true) completes the tween first, firing OnComplete;
            // OnCompleted then sees currentActionId below 0 and calls FinishAttackState, which
            // starts a new path.
            tweener.Kill(true);
        }
    }

    /// <summary>
    /// Called when boss appear done
    /// </summary>
    /// <param name="isDone"></param>
    public void SetupAppearDone(bool isDone)
    {
        if (isDone)
        {
            // true selects the MoveStart path set rather than a random attack.
            MoveHead(true);
        }

        ActiveCollider(isDone, false);
        // Index 0 is the head, whose collider is handled by ActiveCollider just above.
        for (int i = 1; i < listBossParts.Count; i++)
        {
            ((BigBossZone11Part)listBossParts[i]).ActiveBoxCollider(isDone);
        }
    }

    private void PlayAnimationAction(int actionId)
    {
        PlayAnimationAction((EAttackAction)actionId);
    }

    private void PlayAnimationAction(EAttackAction state)
    {
    }

    /// <summary>
    /// Public entry point for leaving an attack: clears the action and starts the next random path.
    /// </summary>
    public void FinishAttackState()
    {
        currentActionId = -1;
        isAttacking = false;
        MoveHead(false);
    }

    private void HandleBossAction(int nextAction)
    {
        // Set before the FSM switches, so OnResumeIngame will not restart the head while the
        // attack runs.
        isAttacking = true;
        PlayAnimationAction(nextAction);
        // FSM state ids match the EAttackAction values.
        _fsm.ChangeToStateId(nextAction);
    }

    private List<int> tmpAttackActions = new List<int>();
    private List<int> listAttackActions = new List<int>() {(int)EAttackAction.BodyHomingRocket, (int)EAttackAction.BodyRandomBullet, (int)EAttackAction.BodyShurikenBullet, (int)EAttackAction.EyeLaser, (int)EAttackAction.HeadSliceWave, (int)EAttackAction.MoveNoAttack};
    /// <summary>
    /// Shuffle bag: each of the six actions in listAttackActions is drawn once before any repeats,
    /// and the bag refills when empty. After EyeLaser is drawn, for example, only the other five
    /// can come next until the bag is empty again.
    /// </summary>
    private int GetRandomAction()
    {
        if (tmpAttackActions == null || tmpAttackActions.Count <= 0)
        {
            tmpAttackActions = new List<int>();
            tmpAttackActions.AddRange(listAttackActions);
        }
        
        int randomIndex = Random.Range(0, tmpAttackActions.Count);
        int action = tmpAttackActions[randomIndex];
        tmpAttackActions.RemoveAt(randomIndex);

        return action;
    }

    #region Body part

    private void InitBodyParts()
    {
        StartCoroutine(IEInitBodyParts());
    }

    private IEnumerator IEInitBodyParts()
    {
        // Rebuilds the chain from scratch; listBossParts[0] is always the head, so each part can
        // read its predecessor at i - 1.
        _bodyGunParts = new List<BigBossZone11Part>();
        listBossParts = new List<EnemyController>();
        listBossParts.Add(this);

        GameObject prefab = null;
        // Prefab by index, arm checked first and tail second. With totalPartNum 7: 1 arm, 2 body,
        // 3 gun body, 4 body, 5 gun body, 6 tail. With totalPartNum 2, the single part is an arm.
        for (int i = 1; i < totalPartNum; i++)
        {
            // Each part gets a lower sorting order than the one before, so later parts draw behind
            // earlier ones.
            int sortingOrder = -i;
            if (i == 1)
            {
                prefab = prfArm;
            }
            else if (i == (totalPartNum - 1))
            {
                prefab = prfTail;
            }
            else if (i % 2 == 0)
            {
                prefab = prfBody;
            }
            else
            {
                prefab = prfBodyGun;
            }

            GameObject goPart = Instantiate(prefab);
            // Parented beside the head rather than under it, so parts do not inherit the head's
            // transform and can trail on their own.
            goPart.transform.parent = transform.parent;
            goPart.SetActive(true);

            Vector3 pos = listBossParts[i - 1].transform.position;
            if (i == 1)
            {
                // The arm starts 0.8 units above the head; each later part sits 0.4 above its
                // predecessor.
                pos.y += 0.8f;
            }
            else
            {
                pos.y += 0.4f;
            }

            goPart.transform.rotation = listBossParts[i - 1].transform.rotation;
            goPart.transform.position = pos;

            listBossParts.Add(goPart.GetComponent<EnemyController>());
            BigBossZone11Part bb11Part = goPart.GetComponent<BigBossZone11Part>();
            bb11Part.InitPartEnemy(this);
            bb11Part.InitInfor(infoWave);
            bb11Part.hp = 0;

            bb11Part.GetAnimator().GetComponent<MeshRenderer>().sortingOrder = sortingOrder;

            // Only every fourth index (4, 8, …) gets its own copy of the death explosion object.
            if ((i % 4) == 0)
            {
                GameObject goExplo = Instantiate(_explosion.objExploDie);
                goExplo.transform.parent = goPart.transform;
                goExplo.transform.ResetPosition();

                bb11Part.explosion.objExploDie = goExplo;
            }

            // Naming and bookkeeping follow the component's partType, not which prefab was chosen;
            // _armPart keeps the last Arm-type part found.
            if (bb11Part.partType == BigBossZone11Part.DragonPartType.Arm)
            {
                goPart.name = "BBZ11 Part Arm";
                _armPart = bb11Part;
            }
            else if (bb11Part.partType == BigBossZone11Part.DragonPartType.Tail)
            {
                goPart.name = "BBZ11 Part Tail";
            }
            else if (bb11Part.partType == BigBossZone11Part.DragonPartType.Body)
            {
                goPart.name = "BBZ11 Part Body " + i;
            }
            else if (bb11Part.partType == BigBossZone11Part.DragonPartType.BodyGun)
            {
                goPart.name = "BBZ11 Part BodyGun " + i;
                _bodyGunParts.Add(bb11Part);
            }
        }

        // Short delay after spawning before the FSM is initialized and colliders are enabled.
        yield return new WaitForSeconds(0.1f);

        _fsm.Init(this);
        SetupAppearDone(true);
    }
    public List<BigBossZone11Part> GetAllGunPart()
    {
        return _bodyGunParts;
    }

    public BigBossZone11Part GetArmPart()
    {
        return _armPart;
    }
    #endregion

    #region Setup moving

    /// <summary>
    /// Get random movePath set of spline
    /// </summary>
    /// <returns></returns>
    private List<Vector3> GetRandomMovePathSet(bool isMoveStart = false)
    {
        // Also sets currentActionId, which OnCompleted later reads to choose the FSM state.
        int actionId = isMoveStart ? (int)EAttackAction.MoveStart : GetRandomAction();
        List<PathData> listPath = dicMappingPathSkill[actionId].listPath;
        int randomPath = Random.Range(0, listPath.Count);
        PathData pathData = listPath[randomPath];
        if (pathData != null)
        {
            if (actionId == (int)EAttackAction.BodyShurikenBullet)
            {
                // Records the shuriken side from the path's second-to-last node: x below 0 means
                // the left side.
                isShurikenLeftSide = (pathData.listPos[pathData.listPos.Count - 2].x < 0);
            }
            currentActionId = actionId;
            return pathData.listPos;
        }

        // With a null PathData, another random attack action and path are drawn.
        return GetRandomMovePathSet();
    }

    /// <summary>
    /// Move head along a random path
    /// </summary>
    /// <param name="isMoveStart"></param>
    private void MoveHead(bool isMoveStart = false)
    {
        if (coroutineMoveHead != null)
        {
            // Only one head-move coroutine is kept at a time.
            StopCoroutine(coroutineMoveHead);
        }

        // StartCoroutine needs an active object, so nothing starts while the boss is inactive.
        if (gameObject.activeInHierarchy)
        {
            coroutineMoveHead = StartCoroutine(IEMoveHead(isMoveStart));
        }
    }

    private IEnumerator IEMoveHead(bool isMoveStart)
    {
        nodePoints = GetRandomMovePathSet(isMoveStart);
        Spline path = ((SplineAnimatorChangePath)splineAnimator).InitPath(nodePoints);
        // Duration is chosen so the head covers the spline at moveSpeed: a length of 20 at
        // moveSpeed 4 gives 5 seconds.
        float time = path.Length / moveSpeed;
        // This path tween stays paused and only serves as a curve to sample. ForceInit builds its
        // path data so PathGetPoint works without playing it. It goes with the tween that samples it.
        Tween pathTween = transform.DOPath(nodePoints.ToArray(), time, PathType.CatmullRom, PathMode.TopDown2D, 10)
        .SetLoops(-1);
        pathTween.Pause();
        pathTween.ForceInit();
        // Drives progress from 0 to 1 with easeMoving and samples pathTween at that progress, so
        // the ease shapes the speed along the curve; killing this tweener also kills pathTween.
        tweener = DOVirtual.Float(0, 1, time, (f) =>
            {
                Vector3 point = pathTween.PathGetPoint(f);
                OnUpdateMoveOnPath(f, point);
            })
            .SetEase(easeMoving)
            .OnStart(() =>
            {
                OnStartPath();
            })
            .OnKill(() => pathTween.Kill())
            .OnComplete(() =>
            {
                // One last follow step, so the body matches the head's final position before the
                // action starts.
                MoveFollowHead();
                OnCompleted();
            });
        yield return null;
    }
    /// <summary>
    /// Waiting resume game
    /// </summary>
    /// <returns></returns>
    public IEnumerator IEWaitingResumeGame()
    {
        // Resumes only once the head is flagged moving and the game FSM is back in its in-game
        // state.
        yield return new WaitUntil(() =>
        {
            return isMoving && Singleton<GameController>.Instance.fsmController.GameFSM.currentState ==
                   Singleton<GameController>.Instance.fsmController.inGameState;
        });

        tweener.Play();
    }

    /// <summary>
    /// Move all part to follow head
    /// </summary>
    private void MoveFollowHead()
    {
        EnemyController partCurrent = null;
        EnemyController partFront = null;
        
        float distance = 0;
        Transform partTran;
        Transform prevPartTran;
        // Walks front to back, so each part chases a predecessor already moved this frame.
        for (int i = 1; i < listBossParts.Count; i++)
        {
            partCurrent = listBossParts[i];
            partFront = listBossParts[i - 1];
            partTran = partCurrent.transform;
            prevPartTran = partFront.transform;
            distance = Vector2.Distance(prevPartTran.position, partTran.position);
            // Lerp factor grows with the gap to the part ahead. For example, a distance of 0.4
            // with speedFollow 2 gives 0.2, so the part closes 20% of the gap; the position factor
            // is capped at 0.6.
            float moveSpeedLerp = (distance / speedFollow);
            float rotateSpeedLerp = moveSpeedLerp;
            
            if (i == listBossParts.Count - 1)
            {
                // The tail copies the rotation of the part ahead outright, while the others rotate
                // by the uncapped factor.
                rotateSpeedLerp = 1;
            }

            if (moveSpeedLerp > 0.6f) moveSpeedLerp = 0.6f;
            partTran.position = Vector3.Lerp(partTran.position, prevPartTran.position, moveSpeedLerp);
            var rotateTarget = Quaternion.Lerp(partCurrent.rotationEnemy.rotation, partFront.rotationEnemy.rotation,
                rotateSpeedLerp);
            partCurrent.rotationEnemy.rotation = rotateTarget;
        }
    }

    public void ResumeMoveHead(bool isMove)
    {
        // Drives both the moving flag and the tween: false pauses it, true plays it.
        isMoving = isMove;
        if (!isMoving)
        {
            tweener.Pause();
        }
        else
            tweener.Play();
    }

    public bool CheckInScreen(Transform tran, float padding = 1)
    {
        // True only when the transform lies inside the screen bounds shrunk by padding on every
        // side.
        if (tran.position.x >= (Singleton<GameManager>.Instance.tranSideLeft.position.x + padding) &&
            tran.position.x <= (Singleton<GameManager>.Instance.tranSideRight.position.x - padding) &&
            tran.position.y >= (Singleton<GameManager>.Instance.tranSideBottom.position.y + padding) &&
            tran.position.y <= (Singleton<GameManager>.Instance.tranSideTop.position.y - padding))
        {
            return true;
        }
        return false;
    }

    private bool IsInScreen(float padding = 1)
    {
        return CheckInScreen(transform, padding);
    }
    #endregion Setup moving

    #region Path callback
    //Head Move Part
    //==========Global path event
    private void OnUpdateMoveOnPath(float pathProcessPercent, Vector3 point)
    {
        // Pauses the tween while the game is not in action or the head is not moving;
        // IEWaitingResumeGame plays it again later.
        if (!Singleton<GameController>.Instance.isActionIngame || !isMoving)
        {
            StartCoroutine(IEWaitingResumeGame());
            tweener.Pause();
        }

        // Fires once per path, at 70% progress; OnStartPath resets the flag for the next path.
        if (currentActionId == (int)EAttackAction.BodyShurikenBullet && !isProcessShuriken && pathProcessPercent >= 0.7f)
        {
            isProcessShuriken = true;
            if (OnShurikenAction != null)
            {
                OnShurikenAction(isShurikenLeftSide);
            }
        }

        // Same pattern as the shuriken, at 65% progress.
        if (currentActionId == (int)EAttackAction.EyeLaser && !isProcessEyeLaser && pathProcessPercent >= 0.65f)
        {
            isProcessEyeLaser = true;
            if (OnEyeLaserAction != null)
            {
                OnEyeLaserAction();
            }
        }

        // Heading from the current position toward the new point, plus 90 degrees. Moving straight
        // right gives atan2 of 0, so the angle is 90.
        float angle = (Mathf.Atan2(point.y - transform.position.y, point.x - transform.position.x) * Mathf.Rad2Deg) +
                      90;
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
        transform.position = point;
    }

    private void OnStartPath()
    {
        isMoving = true;
        isProcessShuriken = false;
        isProcessEyeLaser = false;
    }

    private void OnCompleted()
    {
        // Movement stops here; the FSM action takes over until FinishAttackState starts the next
        // path.
        ResumeMoveHead(false);
        if (currentActionId < 0)
        {
            FinishAttackState();
            return;
        }

        EAttackAction state = (EAttackAction) currentActionId;
        // Each listed action passes its own id to the FSM; any other value ends the attack and
        // starts a new path.
        switch (state)
        {
            case EAttackAction.MoveStart:
                HandleBossAction((int) EAttackAction.MoveStart);
                break;
            case EAttackAction.HeadSliceWave:
                HandleBossAction((int) EAttackAction.HeadSliceWave);
                break;
            case EAttackAction.BodyHomingRocket:
                HandleBossAction((int) EAttackAction.BodyHomingRocket);
                break;
            case EAttackAction.BodyRandomBullet:
                HandleBossAction((int) EAttackAction.BodyRandomBullet);
                break;
            case EAttackAction.BodyShurikenBullet:
                HandleBossAction((int) EAttackAction.BodyShurikenBullet);
                break;
            case EAttackAction.EyeLaser:
                HandleBossAction((int) EAttackAction.EyeLaser);
                break;
            case EAttackAction.MoveNoAttack:
                HandleBossAction((int) EAttackAction.MoveNoAttack);
                break;

            default:
                FinishAttackState();
                break;
        }
    }
    //==========End global path event
    //==========Shuriken skill
    ///<summary>
    /// Shuriken skill
    /// </summary>
    public DlgShurikenCallback OnShurikenAction;

    /// <summary>
    /// Set in GetRandomMovePathSet when a shuriken path is picked, and passed to OnShurikenAction.
    /// </summary>
    private bool isShurikenLeftSide = true;
    private bool isProcessShuriken = false;
    //==========End Shuriken skill
    
    //==========EyeLaser Skill
    public DlgEyeLaserCallback OnEyeLaserAction;

    private bool isProcessEyeLaser = false;
    //==========End EyeLaser skill
    #endregion
    void BaseDie()
    {
        base.Die();
    }
}
