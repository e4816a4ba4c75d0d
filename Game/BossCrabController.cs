/*
 * Runs a crab boss that cycles between drifting near the top of the screen and one randomly drawn
 * attack. InitInfor resets the animation, starts the FSM in MoveStart and registers for resume
 * events. Each frame, UpdateEnemy ticks the FSM and then the drift. ChangeStateAttack starts a
 * coroutine that drifts for a delay, draws the next attack without repeats until all seven are
 * used, then sets the animator layers and moves the FSM to it. The body collider stays off until
 * every gun part is destroyed, and Die removes the boss from the enemy list before a delayed
 * base.Die.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using System.Linq;
using SkyForce;

public class BossCrabController : BattleShip
{
    /// <summary>
    /// Values are used directly as animator layer indices. They start at 1, so Body is layer 1 and
    /// ActionAttack is layer 10.
    /// </summary>
    public enum EAnimationLayer
    {
        Body=1,
        Pincer_L,
        Pincer_R,
        Light,
        FrontLegs,
        MidLegs,
        BackLegs,
        SpawnEnemy,
        BubbleAttack,
        ActionAttack
    }

    /// <summary>
    /// Values double as FSM state ids and as the Boss_Body_Attack animator integer, so MoveStart is
    /// 0 and Attack_Gun_Rocket is 1; reordering them changes both.
    /// </summary>
    public enum EAttackStateBossCrab
    {
        MoveStart,
        Attack_Gun_Rocket,
        Attack_Bullet_Snake,
        Attack_Laze_Eyes,
        Attack_Laze_Legs,
        Attack_Bubble,
        Attack_Spawn_Enemy,
        Attack_Pincers,
        Boss_Die
    }

    [HeaderAttribute("===== CRAB INSPECTOR =====")]
    [SerializeField] [SpaceAttribute(20)] private float TIME_DELAY_RANDOM_ATTACK;
    public FSMBoss FsmBoss;

    /// <summary>
    /// Cleared in InitInfor; OnResumeIngame restarts the attack cycle only once this is true.
    /// </summary>
    public bool isAppearDone { get; set; }
	
	/// <summary>
	/// Gate for Move. It is false from InitInfor until the first attack cycle begins, so Move does
	/// nothing until then.
	/// </summary>
	public bool isMoveRandom;
	Vector3 targetMove;
	/// <summary>
	/// Set by PlayAnimationAction. It is true for Attack_Pincers and Attack_Spawn_Enemy, so the
	/// drift pauses during those two attacks.
	/// </summary>
	bool isStopMoving;
	internal MoveLineAction moveController;
	
	public MultiBulletController bulletController;
	
	public Animator animator;
	public Collider2D boxBody;
	public DataExplosion explosion;

	/// <summary>
	/// Set true once an attack cycle coroutine has started and cleared only when ChangeStateAttack
	/// refuses to run, which lets OnResumeIngame start a cycle later.
	/// </summary>
	bool isAttacking;
	/// <summary>
	/// The full pool of seven attacks; MoveStart and Boss_Die are left out, so random picks land
	/// only on attacks.
	/// </summary>
	private List<int> listAttackActions = new List<int>() { (int)EAttackStateBossCrab.Attack_Gun_Rocket, (int)EAttackStateBossCrab.Attack_Bullet_Snake, (int)EAttackStateBossCrab.Attack_Laze_Eyes, (int)EAttackStateBossCrab.Attack_Laze_Legs, (int)EAttackStateBossCrab.Attack_Bubble, (int)EAttackStateBossCrab.Attack_Pincers, (int)EAttackStateBossCrab.Attack_Spawn_Enemy };
	Coroutine coroutineChangeState = null;
	/// <summary>
	/// Draws left in the current round; GetRandomActions empties it and refills it from
	/// listAttackActions when it runs out.
	/// </summary>
	private List<int> _tmpAttackActions = new List<int>();
	/// <summary>
	/// Units per second passed to MoveToTargetWithSpeed; defaults to 1.
	/// </summary>
	private float speedMoveRandom = 1f;

	private void Awake()
	{
		moveController = new MoveLineAction();
	}

	public override void InitInfor(InfoWave infoWave)
	{
        // Cleared first so that a resume event cannot restart attacks until the appearance is
        // marked done again.
        isAppearDone = false;

        base.InitInfor(infoWave);

        ResetAnimation();

		FsmBoss.Init(this);
		FsmBoss.StartState((int)EAttackStateBossCrab.MoveStart);

		// The FSM and the animator both start in MoveStart, so the body move trigger plays from
		// the start.
		PlayAnimationAction(EAttackStateBossCrab.MoveStart);

        isMoveRandom = false;
        // The first drift target is chosen now but is only followed after IEChangeStateAttack
        // turns isMoveRandom on.
        targetMove = GetTargetMove();

        bulletController.InitBullet(this, false);

		explosion.Init();

		// The body cannot be hit while guns remain; UpdateListGun re-enables it after the last gun
		// dies, and the gun colliders also start off here.
		boxBody.enabled = false;
		ActiveCollider(false);
		ActiveDamageCollider(false);

		// Paired with the RemoveListener in OnDisable; resume events restart the attack cycle
		// through OnResumeIngame.
		EventManager.Instance.AddListener<EventStartIngameState>(OnResumeIngame);
	}

    public override void UpdateEnemy(Vector3 dir)
    {
        base.UpdateEnemy(dir);
	    FsmBoss.UpdateState();
	    Move();
    }
    
    protected override void Die()
	{
		// Set before the delayed base.Die so ResetAnimation and ChangeStateAttack stop acting on
		// the dying boss; a pending attack pick is dropped.
		isDie = true;
		if (coroutineChangeState != null) StopCoroutine(coroutineChangeState);
		explosion.ActiveExplosion();
		EventManager.Instance.Raise(new EventShakingCamera());

        // The boss leaves the game's enemy list right away, while the explosion plays and base.Die
        // waits 2.5 seconds.
        GameController.Instance.RemoveEnemy(this, false);

        StartCoroutine(Helper.StartAction(() =>
        {
            base.Die();
        }, 2.5f));
	}

	public override void FXExploision()
	{
		explosion.ActiveExplosion();
	}

	private void OnDisable()
	{
		EventManager.Instance.RemoveListener<EventStartIngameState>(OnResumeIngame);
	}

    public override void UpdateListGun(PartEnemy gun)
	{
		base.UpdateListGun(gun);

		GameController.Instance.poolController.SpawnFXExloision(gun.transform.position, TypeEffectExploision.EffectE_xploision_Enemy_Sky3);

		EventManager.Instance.Raise(new EventShakingCamera());

		// Each destroyed gun gets an explosion and a camera shake. With four guns, the third death
		// gives 3 of 4 and the body stays off; the fourth gives 4 of 4 and enables it. The isDie
		// check keeps a dying boss from reopening its collider.
		int totalDie = listGuns.Where(x => x.isDie).Count();
		bool isAllDied = totalDie == listGuns.Count;
		if (isAllDied && !isDie)
		{
			boxBody.enabled = true;
			ActiveCollider(true);
		}
	}

	#region animation handle

	/// <summary>
	/// Overload for FSM state ids, which are EAttackStateBossCrab values cast to int.
	/// </summary>
	void PlayAnimationAction(int stateId)
	{
		PlayAnimationAction((EAttackStateBossCrab)stateId);
	}

	void PlayAnimationAction(EAttackStateBossCrab state)
	{
		// Every action starts from the reset layer weights, so only the layers set below stay
		// active. Attack_Pincers changes no layer and runs on the reset weights alone.
		ResetAnimation();
        switch (state)
        {
            case EAttackStateBossCrab.MoveStart:
	            isStopMoving = false;
                animator.SetLayerWeight((int)EAnimationLayer.Body, 1);
                animator.SetTrigger(Helper.Boss_Body_Move);
                break;
            case EAttackStateBossCrab.Attack_Gun_Rocket:
            case EAttackStateBossCrab.Attack_Bullet_Snake:
            case EAttackStateBossCrab.Attack_Laze_Eyes:
	            isStopMoving = false;
                animator.SetLayerWeight((int)EAnimationLayer.ActionAttack, 1);
                animator.SetInteger(Helper.Boss_Body_Attack, (int)state);
                break;
            case EAttackStateBossCrab.Attack_Laze_Legs:
	            isStopMoving = false;
                // The legs attack puts the Body layer back to 0 after the reset set it to 1,
                // leaving the three leg layers in charge.
                animator.SetLayerWeight((int)EAnimationLayer.Body, 0);
                animator.SetLayerWeight((int)EAnimationLayer.FrontLegs, 1);
                animator.SetLayerWeight((int)EAnimationLayer.MidLegs, 1);
                animator.SetLayerWeight((int)EAnimationLayer.BackLegs, 1);
                animator.SetInteger(Helper.Boss_Body_Attack, (int)state);
                break;
            case EAttackStateBossCrab.Attack_Bubble:
	            isStopMoving = false;
                animator.SetLayerWeight((int)EAnimationLayer.BubbleAttack, 1);
                animator.SetTrigger(Helper.Boss_Bullle_Attack);
                break;
            case EAttackStateBossCrab.Attack_Pincers:
	            isStopMoving = true;
                break;
            case EAttackStateBossCrab.Attack_Spawn_Enemy:
	            isStopMoving = true;
                animator.SetLayerWeight((int)EAnimationLayer.SpawnEnemy, 1);
                animator.SetTrigger(Helper.Boss_Pincer_Spawn);
                break;
        }
    }

    void ResetAnimation()
	{
		// Returns early after death or while the object is inactive, so calls made from Die or
		// during a late coroutine leave the animator untouched.
		if (isDie || !this.gameObject.activeInHierarchy)
			return;

		animator.SetLayerWeight((int)EAnimationLayer.Body, 1);
        animator.SetLayerWeight((int)EAnimationLayer.FrontLegs, 0);
        animator.SetLayerWeight((int)EAnimationLayer.MidLegs, 0);
        animator.SetLayerWeight((int)EAnimationLayer.BackLegs, 0);
        animator.SetLayerWeight((int)EAnimationLayer.SpawnEnemy, 0);
        animator.SetLayerWeight((int)EAnimationLayer.BubbleAttack, 0);
        animator.SetLayerWeight((int)EAnimationLayer.ActionAttack, 0);
    }
    #endregion

    void Move()
    {
        // Drifting runs only during the attack cycle, with a controller present, and outside the
        // two attacks that pause it.
        if (!isMoveRandom || moveController == null || isStopMoving) return;
        
        moveController.MoveToTargetWithSpeed(transform, targetMove, speedMoveRandom, OnCompletedMove);
    }

    public void ChangeMoveRandomSpeed(float speed)
    {
	    speedMoveRandom = speed;
    }
    
    private void OnCompletedMove()
    {
	    // MoveLineAction marked itself finished before calling this, so SetupBeforMove must follow
	    // the new target or Move would stop updating.
	    targetMove = GetTargetMove();
	    moveController.SetupBeforMove();
    }
	
	
	int GetRandomActions()
	{
		// Works as a shuffle bag: each pick removes its entry, so every attack comes up once per
		// round of seven picks. For example, after drawing Attack_Bubble and Attack_Pincers, the
		// next pick comes from the five left. The first pick after a refill can repeat the attack
		// that ended the previous round.
		if (_tmpAttackActions == null || _tmpAttackActions.Count <= 0)
		{
			_tmpAttackActions = new List<int>();
			_tmpAttackActions.AddRange(listAttackActions);
		}
		
		// Integer Random.Range excludes the upper bound, so randIdx stays between 0 and Count - 1.
		int randIdx = UnityEngine.Random.Range(0, _tmpAttackActions.Count);
		int actionResult = _tmpAttackActions[randIdx];
		_tmpAttackActions.RemoveAt(randIdx);
		return actionResult;
	}

	
	public void ChangeStateAttack()
	{
		// No new cycle starts for a dead or inactive boss, or while isActionIngame is false;
		// isAttacking is cleared so OnResumeIngame can start one later.
		if (isDie || !GameController.Instance.isActionIngame || !this.gameObject.activeInHierarchy)
		{
			isAttacking = false;
			return;
		}

		// Stopping the previous coroutine keeps at most one attack pick pending.
		if (coroutineChangeState != null)
		{
			StopCoroutine(coroutineChangeState);
		}

		coroutineChangeState = StartCoroutine(IEChangeStateAttack());
	}
	
	IEnumerator IEChangeStateAttack()
	{
		isAttacking = true;
		PlayAnimationAction(EAttackStateBossCrab.MoveStart);
        isMoveRandom = true;
		// The boss drifts toward random targets for TIME_DELAY_RANDOM_ATTACK seconds before the
		// attack.
		yield return new WaitForSeconds(TIME_DELAY_RANDOM_ATTACK);
		int nextAction = GetRandomActions();
		// The animator and the FSM receive the same id, keeping the animation matched to the
		// active state.
		PlayAnimationAction(nextAction);
		FsmBoss.ChangeToStateId(nextAction);
	}

	Vector3 GetTargetMove()
	{
		Vector3 target = Vector3.zero;
		// X stays one unit inside each side marker, y runs from 2 up to 1.5 below the top marker,
		// and z stays 0. For example, side markers at -3 and 3 give an x between -2 and 2.
		target.x = UnityEngine.Random.Range(GameManager.Instance.tranSideLeft.position.x+1f, GameManager.Instance.tranSideRight.position.x-1f);
		target.y = UnityEngine.Random.Range(2.0f, GameManager.Instance.tranSideTop.position.y - 1.5f);

        return target;
	}

	public void HitDamageToPlayer(float damage)
	{
		GameController.Instance.shipController.HP(damage, false);
	}

	/// <summary>
	/// Sets the box collider on every gun part; InitInfor turns them all off.
	/// </summary>
	public void ActiveDamageCollider(bool isActive)
	{
		listGuns.ForEach(x => x.ActiveBoxCollider(isActive));
	}
	
    void OnResumeIngame(EventStartIngameState _event)
    {
        // Restarts the cycle on resume only for a living boss that has finished appearing and has
        // no cycle running.
        if (!isDie && isAppearDone && !isAttacking)
        {
            ChangeStateAttack();
        }
    }
}
