/*
 * Runs a multi-part octopus boss: a body part at listGuns[0] and tentacle parts after it, each
 * side driven by its own FSM (_fsm for body and head, _fsmTentacle for tentacles), which
 * UpdateEnemy ticks every frame. InitInfor hides the parts and, two seconds later, starts both
 * FSMs in MoveStart. From then on ChangeAttackState waits TIME_DELAY_RANDOM_ATTACK, draws an
 * attack id from a bag and hands it to the matching FSM and animator layers. Actions such as the
 * electric ball call ChangeAttackState again when they finish, which keeps the loop going.
 * UpdateListGun prunes the bag as parts fall and, once every part is dead, starts random roaming
 * and lets the background run again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class BossOctopusController : BattleShip
{
    /// <summary>
    /// Each value is passed to the animator as a layer index, so the order must match the layer
    /// order in the Animator Controller; Base (index 0) is never reweighted here.
    /// </summary>
    public enum EAmiationLayer
    {
        Base,
        Appear,
        Spin,
        Light,
        Head,
        Body,
        BodyLight,
        LaserMouth,
        GunBase
    }

    /// <summary>
    /// Values are FSM state ids and the animator "AttackAction" integer; the attack lists below
    /// hold them as ints.
    /// </summary>
    public enum EAttackAction
    {
        MoveStart = 0,
        Appear,
        TentacleAllRangeBullet,
        TentacleAimingAttack,
        BodyFireBall,
        BodyElectricBall,
        HeadLaserCulster,
        HeadSpreadBullet,
        HeadPoisionAttack,
        HeadHomingMissile,
        HeadSingleLaser
    }

    [Header("===== OCTOPUS =====")]
    public FSMBoss _fsm;
    public MultiBulletController _multiBulletController;
    public Animator _animator;
    public Collider2D _colliderBody;
    public DataExplosion _explosion;
    internal MoveLineAction _moveController;
    /// <summary>
    /// Seconds IEChangeStateAttack waits before drawing each attack.
    /// </summary>
    [SerializeField] private float TIME_DELAY_RANDOM_ATTACK;
    /// <summary>
    /// x and y are added to the left and right screen edges to bound roaming x; deltaTopCenter.x
    /// offsets the top edge and deltaTopCenter.y is the absolute lower y bound.
    /// </summary>
    [SerializeField] private Vector2 deltaLeftRight;
    [SerializeField] private Vector2 deltaTopCenter;

    /// <summary>
    /// Shown only while HeadLaserCulster plays; every other animation change and every new pick
    /// hides it.
    /// </summary>
    [SerializeField] private GameObject goLaserHeadDot;

    [Header("=== Tentacle Parts ===")] 
    public FSMBoss _fsmTentacle;
    public OctopusTentacleManager _tentacleManager;

    [Header("=== List Action Effect ===")] 
    public List<GameObject> listgoLasers;

    /// <summary>
    /// Off until every part is dead; Move also needs isStopMoving to be false.
    /// </summary>
    internal bool isMoveRandomly;
    private bool isStopMoving;
    private Vector3 targetMove;
    /// <summary>
    /// Set when an attack pick starts so OnResumeIngame does not start a second loop; it is cleared
    /// only when ChangeAttackState bails out.
    /// </summary>
    private bool isAttacking;
    /// <summary>
    /// Holds the pending pick so it can be replaced, or stopped on death.
    /// </summary>
    private Coroutine coroutineChangeState;

    private List<int> listTentacleAttack = new List<int>() { (int)EAttackAction.TentacleAllRangeBullet, (int)EAttackAction.TentacleAimingAttack };
    private List<int> listBodyAttack = new List<int>() { (int)EAttackAction.BodyFireBall, (int)EAttackAction.BodyElectricBall };
    private List<int> listHeadAttackDefault = new List<int>() { (int)EAttackAction.HeadLaserCulster, (int)EAttackAction.HeadSpreadBullet, (int)EAttackAction.HeadPoisionAttack };
    private List<int> listHeadAttackBonus = new List<int>() { (int)EAttackAction.HeadHomingMissile, (int)EAttackAction.HeadSingleLaser };
    /// <summary>
    /// Bag of attack ids still to draw before the next refill; see GetRandomAction.
    /// </summary>
    private List<int> tmpAttackActions = new List<int>();

    public bool isAppearDone { get; set; }
    private float moveRandomSpeed = 1f;
    /// <summary>
    /// Set by UpdateListGun; they decide which attacks a refill puts in the bag and whether
    /// tentacle actions run at all.
    /// </summary>
    private bool isBodyDead;
    private bool isTentacleDead;

    private void Awake()
    {
        _moveController = new MoveLineAction();
    }

    /// <summary>
    /// Parts start with colliders and water effects off and the animator in its appear layout; the
    /// listener added at the end is removed in OnDisable.
    /// </summary>
    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        SetupAppearDone_Body(false);
        SetupAppearDone_Tentacle(false);
        ResetAnimation(isAppear: true);
        _multiBulletController.InitBullet(this);
        _explosion.Init();
        _tentacleManager.Init(this);

        // Both FSMs need Init before StartState; playing MoveStart keeps the animator in the
        // appear layout.
        Helper.StartActionNotUseCorutines(() =>
        {
            _fsm.Init(this);
            _fsmTentacle.Init(this);
            _fsm.StartState((int)EAttackAction.MoveStart);
            PlayAnimationAction(EAttackAction.MoveStart);
        }, 2f);
        isStopMoving = true;
        isMoveRandomly = false; 
        isBodyDead = false; 
        isTentacleDead = false; 
        moveRandomSpeed = 1f;
        EventManager.Instance.AddListener<EventStartIngameState>(OnResumeIngame);
    }

    /// <summary>
    /// Body FSM ticks before the tentacle FSM; Move does nothing until roaming is enabled.
    /// </summary>
    public override void UpdateEnemy(Vector3 dir)
    {
        base.UpdateEnemy(dir);
        _fsm.UpdateState();
        _fsmTentacle.UpdateState();
        Move();
    }

    /// <summary>
    /// Removal from the game list is immediate, but base.Die waits 2.5 s so the explosion can play.
    /// A pending attack pick is dropped.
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

    /// <summary>
    /// Runs every frame while roaming; when the arrival callback fires, a new random target is
    /// chosen and SetupBeforMove prepares the next leg, so the boss keeps wandering inside the
    /// range.
    /// </summary>
    private void Move()
    {
        if (!isMoveRandomly || _moveController == null || isStopMoving) return;
        _moveController.MoveToTargetWithSpeed(transform, targetMove, moveRandomSpeed, () =>
        {
            targetMove = GetTargetMove();
            _moveController.SetupBeforMove();
        });
    }

    private Vector3 GetTargetMove()
    {
        return GetRandomPositionInRange(this.deltaLeftRight.x, this.deltaLeftRight.y, this.deltaTopCenter.x, this.deltaTopCenter.y);
    }

    /// <summary>
    /// x is drawn between the left edge plus deltaLeft and the right edge plus deltaRight, y
    /// between deltaCenter (absolute, not an offset) and the top edge plus deltaTop; z is always 0.
    /// With edges at x -3 and 3, deltaLeft 1 and deltaRight -1, x lands in [-2, 2].
    /// </summary>
    public Vector3 GetRandomPositionInRange(float deltaLeft, float deltaRight, float deltaTop, float deltaCenter)
    {
        Vector3 vecRandom = Vector3.zero;
        vecRandom.x = UnityEngine.Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + deltaLeft, Singleton<GameManager>.Instance.tranSideRight.position.x + deltaRight);
        vecRandom.y = UnityEngine.Random.Range(deltaCenter, Singleton<GameManager>.Instance.tranSideTop.position.y + deltaTop);
        return vecRandom;
    }

    /// <summary>
    /// Only affects roaming, which begins after every part is dead.
    /// </summary>
    public void ChangeMoveSpeed(float speed = 1f)
    {
        moveRandomSpeed = speed;
    }

    #region HANDLE APPEAR / SETUP APPEAR DONE

    /// <summary>
    /// Switches each tentacle's hit colliders and water effect together.
    /// </summary>
    public void SetupAppearDone_Tentacle(bool isDone)
    {
        _tentacleManager.listTentacles.ForEach(x =>
        {
            x.ActiveBoxCollider(isDone);
            x.ActiveFxWater(isDone);
        });
    }

    /// <summary>
    /// isAppearDone gates OnResumeIngame; passing true also switches the animator to its combat
    /// layout.
    /// </summary>
    public void SetupAppearDone_Body(bool isDone)
    {
        isAppearDone = isDone;
        listGuns[0].ActiveBoxCollider(isDone);
        if (isDone) ResetAnimation();
    }

    /// <summary>
    /// Freezes background scrolling and clouds; UpdateListGun clears the same three flags once
    /// every part is dead.
    /// </summary>
    public void StopBackground()
    {
        Singleton<GameController>.Instance.mapController.isStopRunBGByBoss = true;
        Singleton<GameController>.Instance.mapController.isStopBG = true;
        Singleton<GameController>.Instance.isStopMovingCloud = true;
    }

    #endregion

    #region HANDLE ANIMATION
    /// <summary>
    /// The appear layout shows only the Appear layer; the combat layout shows spin, light, head,
    /// body and body light, with laser mouth and gun base off until an attack turns them on.
    /// </summary>
    private void ResetAnimation(bool isAppear = false)
    {
        if (isAppear)
        {
            _animator.SetLayerWeight((int)EAmiationLayer.Appear, 1f);
            _animator.SetLayerWeight((int)EAmiationLayer.Spin, 0f);
            _animator.SetLayerWeight((int)EAmiationLayer.Light, 0f);
            _animator.SetLayerWeight((int)EAmiationLayer.Head, 0f);
            _animator.SetLayerWeight((int)EAmiationLayer.Body, 0f);
            _animator.SetLayerWeight((int)EAmiationLayer.BodyLight, 0f);
            _animator.SetLayerWeight((int)EAmiationLayer.LaserMouth, 0f);
            _animator.SetLayerWeight((int)EAmiationLayer.GunBase, 0f);
        }
        else
        {
            _animator.SetLayerWeight((int)EAmiationLayer.Appear, 0f);
            _animator.SetLayerWeight((int)EAmiationLayer.Spin, 1f);
            _animator.SetLayerWeight((int)EAmiationLayer.Light, 1f);
            _animator.SetLayerWeight((int)EAmiationLayer.Head, 1f);
            _animator.SetLayerWeight((int)EAmiationLayer.Body, 1f);
            _animator.SetLayerWeight((int)EAmiationLayer.BodyLight, 1f);
            _animator.SetLayerWeight((int)EAmiationLayer.LaserMouth, 0);
            _animator.SetLayerWeight((int)EAmiationLayer.GunBase, 0);
        }
    }
    private void PlayAnimationAction(int actionId)
    {
        PlayAnimationAction((EAttackAction)actionId);
    }
    /// <summary>
    /// Every call first resets the layer layout, clearing layers the previous attack turned on;
    /// MoveStart, the tentacle attacks and HeadHomingMissile have no case below and get only that
    /// reset.
    /// </summary>
    private void PlayAnimationAction(EAttackAction state)
    {
        ResetAnimation(state == EAttackAction.Appear || state == EAttackAction.MoveStart);
        if (!isTentacleDead) _tentacleManager.ResetAnimation();

        goLaserHeadDot.SetActive(false);
        switch (state)
        {
            case EAttackAction.Appear:
                _animator.SetLayerWeight((int)EAmiationLayer.Appear, 1f);
                _animator.SetTrigger("BossAppear");
                break;

            case EAttackAction.HeadLaserCulster:
                goLaserHeadDot.SetActive(true);
                _animator.SetLayerWeight((int)EAmiationLayer.Spin, 1f);
                _animator.SetTrigger("StartAttack");
                _animator.SetInteger("AttackAction", (int)state);
                break;

            case EAttackAction.HeadSingleLaser:
                _animator.SetLayerWeight((int)EAmiationLayer.LaserMouth, 1f);
                _animator.SetInteger("AttackAction", (int)state);
                break;

            case EAttackAction.BodyFireBall:
            case EAttackAction.BodyElectricBall:
            case EAttackAction.HeadSpreadBullet:
            case EAttackAction.HeadPoisionAttack:
                _animator.SetLayerWeight((int)EAmiationLayer.GunBase, 1f);
                _animator.SetTrigger("GunBaseStart");
                break;
        }
    }

    #endregion

    #region HANDLE ATTACK
    /// <summary>
    /// Only Appear is acted on, going to both FSMs; any other value returns without effect.
    /// </summary>
    public void ChangeAttackState(EAttackAction nextAction)
    {
        if (isDie || !Singleton<GameController>.Instance.isActionIngame || !gameObject.activeInHierarchy) return;

        if (nextAction == EAttackAction.Appear)
        {
            HandleBossAction((int)nextAction);
            HandleTentacleAction((int)nextAction);
        }
    }
    /// <summary>
    /// Restarting the coroutine keeps at most one pending pick; a failed guard clears isAttacking
    /// so a later resume event can restart the loop.
    /// </summary>
    public void ChangeAttackState()
    {
        if (isDie || !Singleton<GameController>.Instance.isActionIngame || !gameObject.activeInHierarchy)
        {
            isAttacking = false;
            return;
        }
        if (coroutineChangeState != null) StopCoroutine(coroutineChangeState);
        coroutineChangeState = StartCoroutine(IEChangeStateAttack());
    }

    /// <summary>
    /// Tentacle attacks go only to the tentacle FSM, Appear to both FSMs, and every other id to the
    /// body FSM along with its animation.
    /// </summary>
    IEnumerator IEChangeStateAttack()
    {
        goLaserHeadDot.SetActive(false);
        isAttacking = true;
        yield return new WaitForSeconds(TIME_DELAY_RANDOM_ATTACK);
        var nextAction = GetRandomAction();
        // Colliders are set before the action starts, so living tentacles can be hit during any
        // attack.
        CheckActiveColliderTentacle(nextAction);
        switch (nextAction)
        {
            case (int)EAttackAction.Appear:
                HandleBossAction(nextAction);
                HandleTentacleAction(nextAction);
                break;

            case (int)EAttackAction.TentacleAllRangeBullet:
            case (int)EAttackAction.TentacleAimingAttack:
                HandleTentacleAction(nextAction);
                break;

            default:
                HandleBossAction(nextAction);
                break;
        }
    }
    private void HandleBossAction(int nextAction)
    {
        PlayAnimationAction(nextAction);
        _fsm.ChangeToStateId(nextAction);
    }
    /// <summary>
    /// Once every tentacle is dead, tentacle actions are dropped.
    /// </summary>
    private void HandleTentacleAction(int nextAction)
    {
        if (isTentacleDead) return;
        _tentacleManager.PlayAnimationAction(nextAction);
        _fsmTentacle.ChangeToStateId(nextAction);
    }

    /// <summary>
    /// Draws without replacement: the bag is refilled only when empty, so every queued attack runs
    /// once before any repeats. A refill holds the three default head attacks, the two body attacks
    /// while the body lives, the two tentacle attacks while tentacles live, and the two bonus head
    /// attacks only when both are dead: 7 ids with all alive, 5 with both dead, never empty.
    /// </summary>
    private int GetRandomAction()
    {
        if (tmpAttackActions == null || tmpAttackActions.Count <= 0)
        {
            tmpAttackActions = new List<int>();
            tmpAttackActions.AddRange(listHeadAttackDefault);

            if (!isBodyDead) tmpAttackActions.AddRange(listBodyAttack);
            
            if (!isTentacleDead) tmpAttackActions.AddRange(listTentacleAttack);

            if (isBodyDead && isTentacleDead) tmpAttackActions.AddRange(listHeadAttackBonus);
        }

        int rand = UnityEngine.Random.Range(0, tmpAttackActions.Count);
        int actionChoosed = tmpAttackActions[rand];
        tmpAttackActions.RemoveAt(rand);
        return actionChoosed;
    }
    /// <summary>
    /// Skipped for MoveStart and Appear; otherwise each living tentacle's collider is enabled and
    /// each dead one's disabled.
    /// </summary>
    private void CheckActiveColliderTentacle(int nextAction)
    {
        if (nextAction != (int)EAttackAction.MoveStart && nextAction != (int)EAttackAction.Appear)
        {
            for (int i = 0; i < _tentacleManager.listTentacles.Count; i++)
            {
                var tentacle = _tentacleManager.listTentacles[i];
                tentacle.ActiveBoxCollider(!tentacle.isDie);
            }
        }
    }

    #endregion


    public override void UpdateListGun(PartEnemy gun)
    {
        // The fallen part stays in listGuns (not base.UpdateListGun): its index tells the body from
        // the tentacles.
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(gun.col.transform.position, SkyForce.TypeEffectExploision.EffectE_xploision_Enemy_Sky3);
        EventManager.Instance.Raise(new EventShakingCamera());
        // Index 0 is the body; index n above 0 is tentacle n-1 in the tentacle manager.
        var idxGunDead = listGuns.IndexOf(gun);
        if (idxGunDead == 0)
        {
            isBodyDead = true; 
            listGuns[0].ActiveBoxCollider(false);
            // Removes body attacks from the current bag so a stale draw cannot pick them; later
            // refills skip them through isBodyDead.
            listBodyAttack.ForEach(x =>
            {
                if (tmpAttackActions.Contains(x)) tmpAttackActions.Remove(x);
            });
            _animator.SetTrigger("BodyDead");
        }
        if (idxGunDead > 0)
        {
            int idxTentacle = idxGunDead - 1; ;
            _tentacleManager.PlayDeadAnimation(idxTentacle);
        }

        // Everything after index 0 is a tentacle; with no tentacle parts the empty range counts as
        // all dead.
        var tentacleGuns = listGuns.GetRange(1, listGuns.Count - 1);

        isTentacleDead = tentacleGuns.Where(x => x.isDie).Count() >= tentacleGuns.Count;
        if (isTentacleDead)
        {
            // With all tentacles down, the body collider is enabled and tentacle attacks are
            // purged from the bag.
            _colliderBody.enabled = true;
            ActiveCollider(true);
            listTentacleAttack.ForEach(x =>
            {
                if (tmpAttackActions.Contains(x)) tmpAttackActions.Remove(x);
            });
        }

        // Every part dead: effects are hidden now and, two seconds later, roaming starts and the
        // background frozen by StopBackground runs again.
        if (listGuns.Where(x => x.isDie).Count() >= listGuns.Count)
        {
            ClearAllActionEffectWhenDead();
            Helper.StartActionNotUseCorutines(() =>
            {
                isStopMoving = false;
                isMoveRandomly = true;
                targetMove  = GetTargetMove();
                _moveController.SetupBeforMove();
                Singleton<GameController>.Instance.mapController.isStopRunBGByBoss = false;
                Singleton<GameController>.Instance.mapController.isStopBG = false;
                Singleton<GameController>.Instance.isStopMovingCloud = false;
                
            }, 2f);
        }
    }

    /// <summary>
    /// Restarts the attack loop when play resumes, unless the boss is dead, has not appeared yet,
    /// or is already attacking.
    /// </summary>
    private void OnResumeIngame(EventStartIngameState _event)
    {
        if (isDie || !isAppearDone || isAttacking) return;
        ChangeAttackState();
    }

    private void ClearAllActionEffectWhenDead()
    {
        listgoLasers.ForEach(x => x.gameObject.SetActive(false));
        goLaserHeadDot.SetActive(false);
    }
}
