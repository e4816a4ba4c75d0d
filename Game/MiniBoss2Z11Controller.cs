/*
 * Drives the second mini boss in the same way as the first, with a sound-effect ship part added.
 * InitInfor disables colliders and movement, readies bullets and explosion, and schedules the FSM
 * start in MoveStart through Helper with an argument of 2. UpdateEnemy ticks the FSM, moves
 * between random points inside the screen edges, then updates the part _SEenemyShip.
 * ChangeAttackState waits TIME_DELAY_RANDOM_ATTACK plus a frame, draws one of six actions from a
 * non-repeating bag, sets animator parameters and switches the FSM to the same id. Appearing also
 * sets up _SEenemyShip with this boss and its wave info.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;
using UnityEngine.Events;

public class MiniBoss2Z11Controller : BattleShip
{
    #region Animation Properties
    /// <summary>
    /// Animator layer indices for SetLayerWeight; they must match the layer order of the boss's
    /// Animator.
    /// </summary>
    public enum EAnimationLayer
    {
        Base = 0,
        Idle = 1,
        BodyGun = 2,
        Eyes = 3,
        BackEngine = 4,
        ArmL = 5,
        ArmR = 6,
        AttackLayer2 = 7,
        AttackLayer3 = 8,
        BodyRocket = 9,
        ClusterLaser = 10,
    }
    #endregion

    #region Attack
    /// <summary>
    /// Used as ints for FSM state ids and animation keys alike; the numbering differs from
    /// MiniBoss1Z11Controller.
    /// </summary>
    public enum EAttackAction
    {
        MoveStart = 0,
        Appear = 1,
        BodyGun = 2,
        ArmAttack = 3,
        ParallelLaser = 4,
        ClusterLaser = 5,
        BodyRocketBullet = 6,
        FireBallBullet = 7
    }
    #endregion
    #region Public variable
    [Header("===== SE =====")]
    public MB2Z11SEShipLaser _SEenemyShip;
    [Header("===== MiniBoss 2 =====")]
    public FSMBoss _fsm;
    public MultiBulletController _bulletController;
    public Animator _animator;
    public DataExplosion _explosion;
    internal MoveLineAction _moveController;
    #endregion
    #region Private variable
    /// <summary>
    /// Seconds waited before each random attack is drawn.
    /// </summary>
    [SerializeField] private float TIME_DELAY_RANDOM_ATTACK;
    [SerializeField] private Vector2 deltaLeftRight;
    /// <summary>
    /// x offsets the top edge, while y is an absolute lower y bound for move targets.
    /// </summary>
    [SerializeField] private Vector2 deltaTopCenter;
    internal bool isMoveRandomly;
    /// <summary>
    /// Set in InitInfor and by ArmAttack, and cleared when an attack is scheduled or most attack
    /// animations begin.
    /// </summary>
    private bool isStopMoving;
    private Vector3 targetMove;
    /// <summary>
    /// Cleared only when ChangeAttackState bails out, which is the only case where OnResumeIngame
    /// restarts attacks.
    /// </summary>
    private bool isAttacking;
    /// <summary>
    /// The single pending pick, stopped by a new request or by Die.
    /// </summary>
    private Coroutine coroutineChangeState;
    private List<int> tmpAttackActions = new List<int>();
    /// <summary>
    /// Six entries, so a full round without repeats takes six draws.
    /// </summary>
    private List<int> listAttackActions = new List<int>()
    {
        (int)EAttackAction.BodyGun,
        (int)EAttackAction.ArmAttack,
        (int)EAttackAction.ParallelLaser,
        (int)EAttackAction.ClusterLaser,
        (int)EAttackAction.BodyRocketBullet,
        (int)EAttackAction.FireBallBullet
    };
    private float moveSpeedRatio = 1;
    #endregion

    #region Properties
    public bool isAppearDone
    {
        get; set;
    }
    #endregion

    private void Awake()
    {
        // Created before any InitInfor so SetupAppearDone can call SetupBeforMove.
        _moveController = new MoveLineAction();
    }

    #region Init
    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        // Setup
        // Move controller
        // Bullet controller
        SetupAppearDone(false); // Default
        // The argument is not read by ResetAnimation here; the layer weights come out the same
        // either way.
        ResetAnimation(true);
        _bulletController.InitBullet(this, false);
        _explosion.Init();
        // Setup FSM
        UnityAction startFSM = () =>
        {
            _fsm.Init(this);
            // Set Default State
            _fsm.StartState((int)EAttackAction.MoveStart);
            PlayAnimationAction(EAttackAction.MoveStart);
        };
        // FSM start and the MoveStart animation are handed to Helper with 2 as the timing argument
        // rather than run inline.
        Helper.StartActionNotUseCorutines(startFSM.Invoke, 2);
        // The boss stays still until an attack clears isStopMoving.
        isStopMoving = true;
        isMoveRandomly = false;
        moveSpeedRatio = 1;
        // Paired with RemoveListener in OnDisable.
        EventManager.Instance.AddListener<EventStartIngameState>(OnResumeIngame);
    }
    #endregion

    public override void UpdateEnemy(Vector3 dir)
    {
        base.UpdateEnemy(dir);
        // Update FSM
        _fsm.UpdateState();
        Move();
        // SE
        _SEenemyShip.UpdateEnemy(dir);
    }

    /// <summary>
    /// isDie first stops new attacks, and a pending attack pick is dropped. Removal from
    /// GameController is immediate, while base.Die waits 2.5 s.
    /// </summary>
    protected override void Die()
    {
        isDie = true;
        if (coroutineChangeState != null) StopCoroutine(coroutineChangeState);
        _explosion.ActiveExplosion();
        EventManager.Instance.Raise(new EventShakingCamera());
        Singleton<GameController>.Instance.RemoveEnemy(this);
        StartCoroutine(Helper.StartAction(() =>
        {
            base.Die();
        }, 2.5f));
    }


    private void OnDisable()
    {
        EventManager.Instance.RemoveListener<EventStartIngameState>(OnResumeIngame);
    }
    #region Action Move
    private void Move()
    {
        // Any one of these conditions stops movement for this frame.
        if (!isMoveRandomly || _moveController == null || isStopMoving)
        {
            return;
        }
        // Speed is moveSpeedRatio times 1.5, e.g. 0.5 gives 0.75. On arrival a new random target
        // is picked and the controller reset.
        _moveController.MoveToTargetWithSpeed(transform, targetMove, moveSpeedRatio * 1.5f, () =>
        {
            targetMove = GetTargetMove();
            _moveController.SetupBeforMove();
        });
    }

    private Vector3 GetTargetMove()
    {
        return GetRandomPositionInRange(deltaLeftRight.x, deltaLeftRight.y, deltaTopCenter.x, deltaTopCenter.y);
    }

    /// <summary>
    /// x lies between the left edge plus deltaLeft and the right edge plus deltaRight; y lies
    /// between deltaCenter and the top edge plus deltaTop; z is 0.
    /// </summary>
    public Vector3 GetRandomPositionInRange(float deltaLeft, float deltaRight, float deltaTop, float deltaCenter)
    {
        Vector3 result = Vector3.zero;
        result.x = UnityEngine.Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + deltaLeft, Singleton<GameManager>.Instance.tranSideRight.position.x + deltaRight);
        result.y = UnityEngine.Random.Range(deltaCenter, Singleton<GameManager>.Instance.tranSideTop.position.y + deltaTop);
        return result;
    }
    #endregion

    public void ChangeMoveSpeedRatio(float ratio = 1)
    {
        moveSpeedRatio = ratio;
    }

    /// <summary>
    /// Turns the body collider, gun colliders, wandering and the part collider on or off together;
    /// only true resets animation, picks a target and initialises _SEenemyShip with infoWave and
    /// this boss.
    /// </summary>
    public void SetupAppearDone(bool isDone)
    {
        isAppearDone = isDone;
        ActiveCollider(isDone);
        listGuns.ForEach((x) => x.ActiveBoxCollider(isDone));
        isMoveRandomly = isDone;
        _SEenemyShip.ActiveBoxCollider(isDone);
        if (isDone)
        {
            ResetAnimation();
            targetMove = GetTargetMove();
            _moveController.SetupBeforMove();
            _SEenemyShip.InitInfor(infoWave);
            _SEenemyShip.Setup(this);
            _SEenemyShip.InitPartEnemy(this);
        }
        else
        {
        }
    }

    private void ResetAnimation(bool isAppear = false)
    {
        // Layers 1 to 8 are always on and BodyRocket and ClusterLaser off, so only those two are
        // switched on by specific attacks.
        _animator.SetLayerWeight((int)EAnimationLayer.Idle, 1);
        _animator.SetLayerWeight((int)EAnimationLayer.BodyGun, 1);
        _animator.SetLayerWeight((int)EAnimationLayer.Eyes, 1);
        _animator.SetLayerWeight((int)EAnimationLayer.BackEngine, 1);
        _animator.SetLayerWeight((int)EAnimationLayer.ArmL, 1);
        _animator.SetLayerWeight((int)EAnimationLayer.ArmR, 1);
        _animator.SetLayerWeight((int)EAnimationLayer.AttackLayer2, 1);
        _animator.SetLayerWeight((int)EAnimationLayer.AttackLayer3, 1);
        _animator.SetLayerWeight((int)EAnimationLayer.BodyRocket, 0);
        _animator.SetLayerWeight((int)EAnimationLayer.ClusterLaser, 0);
    }

    private void PlayAnimationAction(int actionId)
    {
        PlayAnimationAction((EAttackAction)actionId);
    }

    private void PlayAnimationAction(EAttackAction state)
    {
        // isAppear is passed on, but ResetAnimation sets the same weights for every value.
        bool isAppear = state == EAttackAction.Appear || state == EAttackAction.MoveStart;
        ResetAnimation(isAppear);
        // Layer1_Param selects the attack clip. Appear only resets the layers, and ArmAttack
        // changes no parameter but stops movement for its duration.
        switch (state)
        {
            case EAttackAction.Appear:
                break;
            case EAttackAction.BodyGun:
                isStopMoving = false;
                _animator.SetInteger("Layer1_Param", 1);
                break;
            case EAttackAction.BodyRocketBullet:
                isStopMoving = false;
                _animator.SetLayerWeight((int)EAnimationLayer.BodyRocket, 1);
                _animator.SetInteger("Layer1_Param", 6);
                break;
            case EAttackAction.ParallelLaser:
                isStopMoving = false;
                _animator.SetInteger("Layer1_Param", 4);
                break;
            case EAttackAction.ClusterLaser:
                isStopMoving = false;
                // animation Cluster
                _animator.SetBool("Layer3_Param", true);
                _animator.SetLayerWeight((int)EAnimationLayer.ClusterLaser, 1);
                _animator.SetInteger("Layer1_Param", 5);
                break;
            case EAttackAction.ArmAttack:
                isStopMoving = true;
                break;
            case EAttackAction.FireBallBullet:
                isStopMoving = false;
                _animator.SetInteger("Layer1_Param", 7);
                // animation spawn bullet fire
                break;
        }
    }

    #region Attack Controller
    /// <summary>
    /// Only Appear is acted on; other values are ignored, and nothing runs once dead, outside
    /// action gameplay or while inactive.
    /// </summary>
    public void ChangeAttackState(EAttackAction nextAction)
    {
        if (isDie || !Singleton<GameController>.Instance.isActionIngame || !gameObject.activeInHierarchy)
        {
            return;
        }
        if (nextAction == EAttackAction.Appear)
            HandleBossAction((int)nextAction);
    }

    public void ChangeAttackState()
    {
        if (isDie || !Singleton<GameController>.Instance.isActionIngame || !gameObject.activeInHierarchy)
        {
            // Clearing isAttacking lets OnResumeIngame schedule an attack again later.
            isAttacking = false;
            return;
        }
        if (coroutineChangeState != null)
        {
            // Stopping the previous coroutine keeps only one pending pick.
            StopCoroutine(coroutineChangeState);
        }
        coroutineChangeState = StartCoroutine(IEChangeStateAttack());
    }
    
    private IEnumerator IEChangeStateAttack()
    {
        isStopMoving = false;
        isAttacking = true;
        yield return new WaitForSeconds(this.TIME_DELAY_RANDOM_ATTACK);
        // One more frame after the timed wait before the draw.
        yield return null;
        int nextAction = GetRandomAction();
        HandleBossAction(nextAction);
    }

    private void HandleBossAction(int nextAction)
    {
        // The animation is set before the FSM switch, so the state begins with its parameters in
        // place.
        PlayAnimationAction(nextAction);
        _fsm.ChangeToStateId(nextAction);
    }

    private int GetRandomAction()
    {
        // With six actions, the first call fills the bag and Range(0, 6) gives index 0 to 5; each
        // draw removes one, and after six draws the bag refills, so back-to-back repeats can
        // happen only across rounds.
        if (tmpAttackActions == null || tmpAttackActions.Count <= 0)
        {
            tmpAttackActions = new List<int>();
            tmpAttackActions.AddRange(listAttackActions);
        }
        int randomIndex = UnityEngine.Random.Range(0, tmpAttackActions.Count);
        int randomAction = tmpAttackActions[randomIndex];
        tmpAttackActions.RemoveAt(randomIndex);
        return randomAction;
    }
    #endregion
    
    #region Damage Collider
    public void ActiveDamageCollider(bool isActive)
    {
        // When col is null, nothing happens.
        if (col != null)
        {
            col.enabled = isActive;
        }
    }

    private void OnResumeIngame(EventStartIngameState _event)
    {
        // Runs only for a living boss that has appeared and has no pick in progress.
        if (!isDie && isAppearDone && !isAttacking)
        {
            ChangeAttackState();
        }
    }
    #endregion
}
