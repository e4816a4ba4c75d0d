/*
 * Runs a mini-boss through a loop of attacks, with one FSM state per attack; the attack states
 * shown call ChangeAttackState when they finish. That starts a coroutine that resets the animator
 * to the MoveStart pose, turns on random wandering, and waits TIME_DELAY_RANDOM_ATTACK. It then
 * draws the next attack from a shuffle bag, sets the matching animator layers, and switches the
 * FSM to it. InitInfor must run first. Death stops any pending pick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class MiniBoss2Zone10Controller : BattleShip {
    /// <summary>
    /// These values are used as animator layer indices, so their order must match the layer order
    /// in the Animator Controller.
    /// </summary>
    public enum EAmiationLayer {
        Base,
        Robot,
        LaserGun,
        AttackAction,
        Arms
    }

    /// <summary>
    /// These values are also FSM state ids and the AttackAction animator integer, so reordering
    /// them changes both.
    /// </summary>
    public enum EAttackState {
        MoveStart,
        RocketAction,
        CurveBulletAction,
        LaserParallel,
        LaserCluster,
        HandAttack,
        HandSlash,
        ArrowAttack
    }

    [Header("===== MiniBoss INSPECTOR =====")]
    [Space(20)]
    public FSMBoss _fsm;
    public MultiBulletController _multiBulletController;
    public Animator _animator;
    public Collider2D _colliderBody;
    public DataExplosion _explosion;

    //control
    public bool isAppearDone { get; set; } = false;
    internal MoveLineAction moveController;
    [SerializeField] private float TIME_DELAY_RANDOM_ATTACK;
    internal bool isMoveRandomly = false;
    bool isStopMoving = false;
    Vector3 targetMove;
    bool isAttacking = false;
    /// <summary>
    /// Holds the pending attack-pick coroutine so that a new pick or death can stop it first.
    /// </summary>
    Coroutine coroutineChangeState;
    /// <summary>
    /// Lists every attack that can be drawn. MoveStart is left out because it is the wander phase
    /// between attacks.
    /// </summary>
    List<int> listAttackActions = new List<int> {
        (int)EAttackState.RocketAction,
        (int)EAttackState.CurveBulletAction,
        (int)EAttackState.LaserParallel,
        (int)EAttackState.LaserCluster,
        (int)EAttackState.HandAttack,
        (int)EAttackState.HandSlash,
        (int)EAttackState.ArrowAttack
    };
    List<int> tmpAttackActions = new List<int>();

    private void Awake() {
        moveController = new MoveLineAction();
    }

    /// <summary>
    /// isAppearDone is cleared before base setup, so OnResumeIngame starts no attacks until it is
    /// set again.
    /// </summary>
    public override void InitInfor(InfoWave infoWave) {
        isAppearDone = false;

        base.InitInfor(infoWave);
        _fsm.Init(this);
        _fsm.StartState((int)EAttackState.MoveStart);
        PlayAnimationAction(EAttackState.MoveStart);
        _multiBulletController.InitBullet(this, false);
        _explosion.Init();
        targetMove = GetTargetMove();
        isStopMoving = false;
        isMoveRandomly = false;
        ActiveDamageCollider(false);
        EventManager.Instance.AddListener<EventStartIngameState>(OnResumeIngame);
    }

    public override void UpdateEnemy(Vector3 dir) {
        base.UpdateEnemy(dir);
        _fsm.UpdateState();
        Move();
    }

    // Its hand attack takes it to the ship's x, which may be at the screen's edge.
    public override void CheckEnemyOutScreen() { }

    protected override void Die() {
        isDie = true;
        if (coroutineChangeState != null) StopCoroutine(coroutineChangeState);
        _explosion.ActiveExplosion();
        EventManager.Instance.Raise(new EventShakingCamera());
        Singleton<GameController>.Instance.RemoveEnemy(this, false);
        // base.Die waits 2.5 s so the explosion can play. isDie is set first and the pending attack
        // pick is stopped, so ChangeAttackState and OnResumeIngame start nothing during that delay.
        StartCoroutine(Helper.StartAction(() => {
            base.Die();
        }, 2.5f));
    }

    public override void UpdateListGun(PartEnemy gun) {
        base.UpdateListGun(gun);
        // The body collider turns on once every gun part is dead. If listGuns is empty, 0 >= 0
        // makes this true on the first call.
        if (listGuns.Where(x => x.isDie).Count() >= listGuns.Count) {
            _colliderBody.enabled = true;
            ActiveCollider(true);
        }
    }

    private void OnDisable() {
        EventManager.Instance.RemoveListener<EventStartIngameState>(OnResumeIngame);
    }

    #region moveController
    private void Move() {
        // This method moves nothing until IEChangeAttackState sets isMoveRandomly.
        if (isMoveRandomly) {
            if (moveController == null || isStopMoving) {
                return;
            }

            // On reaching the target it picks a new random target and prepares the mover again, so
            // the boss keeps hopping between points.
            moveController.MoveToTargetWithSpeed(transform, targetMove, 1f, () => {
                targetMove = GetTargetMove();
                moveController.SetupBeforMove();
            });
        }
    }

    private Vector3 GetTargetMove() {
        // Keeps targets inside the screen sides. With sides at x -3 and 3 and the top at y 5, x
        // falls in [-2, 2] and y in [2, 3.5].
        return GetRandomPositionInRange(1f, -1f, -1.5f, 2f);
    }

    /// <summary>
    /// deltaCenter is an absolute lower y bound, not an offset; the other three shift the left,
    /// right and top markers.
    /// </summary>
    public Vector3 GetRandomPositionInRange(float deltaLeft, float deltaRight, float deltaTop, float deltaCenter) {
        Vector3 targetMove = Vector3.zero;
        targetMove.x = UnityEngine.Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + deltaLeft, Singleton<GameManager>.Instance.tranSideRight.position.x + deltaRight);
        targetMove.y = UnityEngine.Random.Range(deltaCenter, Singleton<GameManager>.Instance.tranSideTop.position.y + deltaTop);
        return targetMove;
    }

    #endregion moveController

    #region animation control
    /// <summary>
    /// Default pose: base, robot and laser gun layers on, attack and arm layers off, and
    /// AttackAction -1, which matches no EAttackState value.
    /// </summary>
    private void ResetAnimation() {
        _animator.SetInteger("AttackAction", -1);
        _animator.SetTrigger("AttackIdle");
        _animator.SetLayerWeight((int)EAmiationLayer.Base, 1);
        _animator.SetLayerWeight((int)EAmiationLayer.Robot, 1);
        _animator.SetLayerWeight((int)EAmiationLayer.LaserGun, 1);
        _animator.SetLayerWeight((int)EAmiationLayer.AttackAction, 0);
        _animator.SetLayerWeight((int)EAmiationLayer.Arms, 0);
    }

    private void PlayAnimationAction(int actionId) {
        PlayAnimationAction((EAttackState)actionId);
    }

    private void PlayAnimationAction(EAttackState state) {
        ResetAnimation();
        switch (state) {
            case EAttackState.MoveStart: {
                    isStopMoving = false;
                    break;
                }
            case EAttackState.RocketAction:
            case EAttackState.CurveBulletAction:
            case EAttackState.LaserParallel:
            case EAttackState.LaserCluster: {
                    isStopMoving = false;
                    _animator.SetLayerWeight((int)EAmiationLayer.AttackAction, 1);
                    _animator.SetInteger("AttackAction", (int)state);
                    break;
                }
            case EAttackState.ArrowAttack: {
                    isStopMoving = false;
                    _animator.SetLayerWeight((int)EAmiationLayer.AttackAction, 1);
                    _animator.SetTrigger("AttackNoLoop");
                    _animator.SetInteger("AttackAction", (int)state);
                    break;
                }
            // Leaves AttackAction at -1 from the reset and relies on the AttackNoLoop trigger
            // alone.
            case EAttackState.HandAttack: {
                    isStopMoving = false;
                    _animator.SetLayerWeight((int)EAmiationLayer.AttackAction, 1);
                    _animator.SetTrigger("AttackNoLoop");
                    break;
                }
            case EAttackState.HandSlash: {
                    isStopMoving = false;
                    _animator.SetLayerWeight((int)EAmiationLayer.Arms, 1);
                    _animator.SetTrigger("ArmAppear");
                    break;
                }
        }
    }

    #endregion animation control

    #region attack control
    public void ChangeAttackState() {
        // A refused pick clears isAttacking, which lets OnResumeIngame start the loop again later.
        if (isDie || !Singleton<GameController>.Instance.isActionIngame || !this.gameObject.activeInHierarchy) {
            isAttacking = false;
            return;
        }

        if (coroutineChangeState != null) {
            StopCoroutine(coroutineChangeState);
        }

        coroutineChangeState = StartCoroutine(IEChangeAttackState());
    }

    public IEnumerator IEChangeAttackState() {
        isAttacking = true;
        PlayAnimationAction(EAttackState.MoveStart);
        // isMoveRandomly stays true from here on, so the boss keeps wandering during attacks too.
        isMoveRandomly = true;
        yield return new WaitForSeconds(TIME_DELAY_RANDOM_ATTACK);
        int nextAction = GetRandomAction();
        PlayAnimationAction(nextAction);
        _fsm.ChangeToStateId(nextAction);
    }

    /// <summary>
    /// Draws without repeats until the bag is empty, so each of the seven attacks runs once per
    /// cycle. The last attack of one cycle can still match the first of the next.
    /// </summary>
    private int GetRandomAction() {
        // A null or empty bag is refilled with a fresh copy, so removals never touch
        // listAttackActions.
        if (tmpAttackActions == null || tmpAttackActions.Count <= 0) {
            tmpAttackActions = new List<int>();
            tmpAttackActions.AddRange(listAttackActions);
        }
        int index = UnityEngine.Random.Range(0, tmpAttackActions.Count);
        int result = tmpAttackActions[index];
        tmpAttackActions.RemoveAt(index);
        return result;
    }

    #endregion attack control

    public void ActiveDamageCollider(bool isActive) {
        listGuns.ForEach(x => x.ActiveBoxCollider(isActive));
    }

    #region event
    private void OnResumeIngame(EventStartIngameState _event) {
        // isAttacking is cleared only when a pick is refused, so this restarts the loop only after
        // such a refusal.
        if (!isDie && isAppearDone && !isAttacking) {
            ChangeAttackState();
        }
    }

    #endregion event
}
