/*
 * Drives a mini boss through appearance, wandering and random attacks. InitInfor turns colliders
 * and movement off, shows only the appear animation, readies bullets and explosion, then schedules
 * the FSM start in MoveStart through Helper with an argument of 2. Each UpdateEnemy ticks the FSM
 * and then moves the boss between random points inside the screen edges once appearance is done
 * and moving is allowed. ChangeAttackState waits TIME_DELAY_RANDOM_ATTACK plus one frame, draws an
 * action from a bag without repeats, sets animator layers and switches the FSM to the same id.
 * isDie, isAppearDone and isAttacking decide whether attacks are rescheduled, including when the
 * resume-ingame event arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using DG.Tweening;

public class MiniBoss1Z11Controller : BattleShip
{
    #region Animation
    /// <summary>
    /// Values are Animator layer indices passed to SetLayerWeight, so they must follow the layer
    /// order of the boss's Animator.
    /// </summary>
    public enum EAmiationLayer
    {
        Base = 0,
        Appear = 1,
        Body = 2,
        BodySide = 3,
        Head = 4,
        AttackLayer1 = 5,
        AttackLayer2 = 6
    }
    #endregion

    #region Attack
    /// <summary>
    /// These ints serve as FSM state ids through StartState and ChangeToStateId and as keys for
    /// PlayAnimationAction, so renumbering changes which state runs for each action.
    /// </summary>
    public enum EAttackAction
    {
        MoveStart = 0,
        Appear = 1,
        ElectricTrap = 2,
        SplitLaserBullet = 3,
        RandomSplitBulllet = 4,
        ParallelLaser = 5,
        ZigzacLaser = 6,
        RocketBullet = 7,
        FireBallBullet = 8
    }
    #endregion
    #region Public variable 
    [Header("===== MiniBoss 1 =====")]
    public FSMBoss _fsm;
    public MultiBulletController _multiBulletController;
    public Animator _animator;
    public DataExplosion _explosion;
    internal MoveLineAction _moveController;
    #endregion

    #region Private variable
    /// <summary>
    /// Seconds waited before each random attack is drawn.
    /// </summary>
    [SerializeField] private float TIME_DELAY_RANDOM_ATTACK;
    /// <summary>
    /// x is added to the left screen edge and y to the right edge when a move target is picked.
    /// </summary>
    [SerializeField] private Vector2 deltaLeftRight;
    /// <summary>
    /// x is added to the top edge, while y is used as an absolute lower y bound, not as an offset.
    /// </summary>
    [SerializeField] private Vector2 deltaTopCenter;
    internal bool isMoveRandomly;
    /// <summary>
    /// True from InitInfor until an attack starts; Move does nothing while it is set, even if
    /// isMoveRandomly is true.
    /// </summary>
    private bool isStopMoving;
    private Vector3 targetMove;
    /// <summary>
    /// Set when an attack pick is scheduled and cleared only when ChangeAttackState bails out, so
    /// OnResumeIngame restarts attacks only after such a bail-out.
    /// </summary>
    private bool isAttacking;
    /// <summary>
    /// The single pending attack pick, kept so a new request or Die can stop it.
    /// </summary>
    private Coroutine coroutineChangeState;
    /// <summary>
    /// Actions not yet drawn in the current round; refilled from listAttackActions when empty.
    /// </summary>
    private List<int> tmpAttackActions = new List<int>();
    /// <summary>
    /// MoveStart and Appear are left out, so a random pick never replays the intro.
    /// </summary>
    private List<int> listAttackActions = new List<int>()
    {
        (int)EAttackAction.ElectricTrap,
        (int)EAttackAction.SplitLaserBullet,
        (int)EAttackAction.RandomSplitBulllet,
        (int)EAttackAction.ParallelLaser,
        (int)EAttackAction.ZigzacLaser,
        (int)EAttackAction.RocketBullet,
        (int)EAttackAction.FireBallBullet
    };
    /// <summary>
    /// Multiplied by 1.5 in Move; ChangeMoveSpeedRatio sets it and InitInfor resets it to 1.
    /// </summary>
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
        // Created here so it exists before InitInfor or SetupAppearDone calls SetupBeforMove on
        // it.
        _moveController = new MoveLineAction();
    }

    #region Init
    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        // Setup
        // Move controller
        // Bullet controller
        SetupAppearDone(false);
        // Leaves only the Appear layer weighted until appearance is done.
        ResetAnimation(true);
        _multiBulletController.InitBullet(this, false);
        _explosion.Init();
        // Setup FSM
        UnityAction startFSM = () =>
        {
            _fsm.Init(this);
            // Set Default State
            _fsm.StartState((int)EAttackAction.MoveStart);
            PlayAnimationAction(EAttackAction.MoveStart);
        };
        // The FSM start is not run inline; it is handed to Helper with 2 as the timing argument.
        Helper.StartActionNotUseCorutines(startFSM.Invoke, 2);
        // The boss stays still until IEChangeStateAttack or an attack animation clears
        // isStopMoving.
        isStopMoving = true;
        isMoveRandomly = false;
        moveSpeedRatio = 1;
        // Paired with RemoveListener in OnDisable.
        EventManager.Instance.AddListener<EventStartIngameState>(OnResumeIngame);
    }

    public override void UpdateEnemy(Vector3 dir)
    {
        base.UpdateEnemy(dir);
        // Update FSM
        _fsm.UpdateState();
        // Move runs after the FSM tick in the same frame.
        Move();
    }
    #endregion

    /// <summary>
    /// isDie is set first so ChangeAttackState and OnResumeIngame stop scheduling attacks, and a
    /// pending attack pick is dropped. The enemy leaves GameController at once, while base.Die runs
    /// 2.5 s later, after the explosion has started.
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
        // With moveSpeedRatio 1 the speed passed is 1.5; with 2 it is 3. The callback runs on
        // arrival, picks a fresh random target and resets the move controller for the next leg.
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
    /// x falls between the left edge plus deltaLeft and the right edge plus deltaRight, for example
    /// edges -3 and 3 with deltas 1 and -1 give -2 to 2. z stays 0.
    /// </summary>
    public Vector3 GetRandomPositionInRange(float deltaLeft, float deltaRight, float deltaTop, float deltaCenter)
    {
        Vector3 result = Vector3.zero;
        result.x = UnityEngine.Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + deltaLeft, Singleton<GameManager>.Instance.tranSideRight.position.x + deltaRight);
        // deltaCenter is the lower bound itself, not added to any edge.
        result.y = UnityEngine.Random.Range(deltaCenter, Singleton<GameManager>.Instance.tranSideTop.position.y + deltaTop);
        return result;
    }
    #endregion

    public void ChangeMoveSpeedRatio(float ratio = 1)
    {
        moveSpeedRatio = ratio;
    }

    /// <summary>
    /// true enables the gun colliders and wandering, restores body animation layers and picks a
    /// first target; false only turns colliders and wandering off.
    /// </summary>
    public void SetupAppearDone(bool isDone)
    {
        isAppearDone = isDone;
        ActiveDamageCollider(isDone);
        isMoveRandomly = isDone;
        if (isDone)
        {
            ResetAnimation();
            targetMove = GetTargetMove();
            _moveController.SetupBeforMove();
        }
        else
        {
        }
    }

    private void ResetAnimation(bool isAppear = false)
    {
        // Appear gets weight 1 only in the appear branch, so the else branch sets it to 0
        // directly.
        float weightAppear = isAppear ? 1f : 0f;
        if (isAppear)
        {
            _animator.SetLayerWeight((int)EAmiationLayer.Appear, weightAppear);
            _animator.SetLayerWeight((int)EAmiationLayer.Body, 0);
            _animator.SetLayerWeight((int)EAmiationLayer.BodySide, 0);
            _animator.SetLayerWeight((int)EAmiationLayer.Head, 0);
            _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer1, 0);
            _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer2, 0);
        } else
        {
            _animator.SetLayerWeight((int)EAmiationLayer.Appear, 0);
            _animator.SetLayerWeight((int)EAmiationLayer.Body, 1);
            _animator.SetLayerWeight((int)EAmiationLayer.BodySide, 1);
            _animator.SetLayerWeight((int)EAmiationLayer.Head, 1);
            _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer1, 1);
            _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer2, 0);
        }
    }

    private void PlayAnimationAction(int actionId)
    {
        PlayAnimationAction((EAttackAction)actionId);
    }

    private void PlayAnimationAction(EAttackAction state)
    {
        // MoveStart and Appear reset to the appear-only layers; every other action resets to body
        // layers before the switch adds its attack layers.
        bool isAppear = state == EAttackAction.Appear || state == EAttackAction.MoveStart;
        ResetAnimation(isAppear);
        // Layer1_Param and Layer2_Param choose clips inside the attack layers. AttackLayer2 is
        // switched on only by ParallelLaser and ZigzacLaser, and ElectricTrap leaves isStopMoving
        // as it was.
        switch (state)
        {
            case EAttackAction.Appear:
                // Bật layer appear. Tắt các layer giữ nguyên
                _animator.SetLayerWeight((int)EAmiationLayer.Appear, 1);
                _animator.SetTrigger("AppearTransform");
                break;
            case EAttackAction.ElectricTrap:
                // Bật layer cannon Attack và 1 set attack 1
                _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer1, 1);
                _animator.SetInteger("Layer1_Param", 1);
                break;
            // SplitLaserBullet and RandomSplitBulllet share Layer1_Param 6.
            case EAttackAction.SplitLaserBullet:
                isStopMoving = false;
                _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer1, 1);
                _animator.SetInteger("Layer1_Param", 6);
                break;
            case EAttackAction.RandomSplitBulllet:
                isStopMoving = false;
                _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer1, 1);
                _animator.SetInteger("Layer1_Param", 6);
                break;
            case EAttackAction.ParallelLaser:
                isStopMoving = false;
                _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer1, 1);
                _animator.SetInteger("Layer1_Param", 4);
                _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer2, 1);
                _animator.SetInteger("Layer2_Param", 2);
                break;
            case EAttackAction.ZigzacLaser:
                isStopMoving = false;
                _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer1, 1);
                _animator.SetInteger("Layer1_Param", 3);
                _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer2, 1);
                _animator.SetInteger("Layer2_Param", 2);
                break;
            case EAttackAction.RocketBullet:
                isStopMoving = false;
                _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer1, 1);
                _animator.SetInteger("Layer1_Param", 2);
                break;
            case EAttackAction.FireBallBullet:
                isStopMoving = false;
                _animator.SetLayerWeight((int)EAmiationLayer.AttackLayer1, 1);
                _animator.SetInteger("Layer1_Param", 5);
                break;
        }
    }

    #region Attack Controller
    /// <summary>
    /// Only Appear is acted on, and any other value is ignored; nothing runs once dead, outside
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
            // Clearing isAttacking here lets OnResumeIngame schedule an attack again later.
            isAttacking = false;
            return;
        }
        // Stopping the older coroutine keeps only one pending pick.
        if (coroutineChangeState != null)
        {
            StopCoroutine(coroutineChangeState);
        }
        coroutineChangeState = StartCoroutine(IEChangeStateAttack());
    }

    private IEnumerator IEChangeStateAttack()
    {
        isStopMoving = false;
        isAttacking = true;
        yield return new WaitForSeconds(this.TIME_DELAY_RANDOM_ATTACK);
        // One extra frame passes after the timed wait before the draw.
        yield return null;
        int nextAction = GetRandomAction();
        HandleBossAction(nextAction);
    }

    private void HandleBossAction(int nextAction)
    {
        // The animation is set before the FSM switches, so the new state starts with its layers
        // already weighted.
        PlayAnimationAction(nextAction);
        _fsm.ChangeToStateId(nextAction);
    }

    private int GetRandomAction()
    {
        // With seven actions, the first call fills the bag, Range(0, 7) gives index 0 to 6, and
        // that action is removed, leaving six. After seven calls each action has run once and the
        // bag refills, so the last of one round can match the first of the next.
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
        // listGuns comes from BattleShip; each gun's box collider follows isActive.
        listGuns.ForEach((x) => x.ActiveBoxCollider(isActive));
    }

    private void OnResumeIngame(EventStartIngameState _event)
    {
        // Runs only for a living boss that has appeared and has no attack pick in progress.
        if (!isDie && isAppearDone && !isAttacking)
        {
            ChangeAttackState();
        }
    }
    #endregion
}
