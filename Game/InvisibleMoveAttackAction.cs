/*
 * Drives the invisible miniboss's move-and-attack state. On entry it picks a random target inside
 * the screen bounds, hides the HP bar if it was shown, disables the collider and turns the
 * invisible effect on. Each update eases the boss toward the target and fires whenever the enemy's
 * isShoot flag is up. On arrival it reappears, and 0.6 s later it switches to SqawnEnemy or Idle
 * depending on bullet type. Init must run before the state is entered, and every hook returns
 * early while the enemy is moving out.
 */
using Common.FSM;
using SkyForce;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InvisibleMoveAttackAction : FSMAction
{
    private MinibossInvisible enemyController;

    /// <summary>
    /// Only x and y are ever assigned, so the target's z stays 0.
    /// </summary>
    Vector3 target = Vector3.zero;
    /// <summary>
    /// Carried between frames by SmoothDamp and not cleared in Setup, so a new entry starts from
    /// the last velocity.
    /// </summary>
    private Vector3 velocity = Vector3.zero;

    private Vector3 v3distance;
    float distance;

    float posXMin;
    float posXMax;
    float posYMin;
    float posYMax;
    /// <summary>
    /// Stops Move after arrival, so ChangeState is started once per entry.
    /// </summary>
    bool isMoveFinished;
    private bool isActiveHp;
    public InvisibleMoveAttackAction(FSMState owner) : base(owner)
    {
    }

    public void Init(MinibossInvisible enemy)
    {
        enemyController = enemy;
    }
    private void Setup()
    {
        isMoveFinished = false;
        // Bounds are inset 1 unit from the left and right sides and 3 units from the top and
        // bottom, and they are reread on each entry.
        posXMin = Singleton<GameManager>.Instance.tranSideLeft.position.x + 1f;
        posXMax = Singleton<GameManager>.Instance.tranSideRight.position.x - 1f;
        posYMin = Singleton<GameManager>.Instance.tranSideBottom.position.y + 3f;
        posYMax = Singleton<GameManager>.Instance.tranSideTop.position.y - 3f;
        GetTarget();

    }
    public override void OnEnter()
    {
        base.OnEnter();
        // While the enemy is moving out, the whole entry setup is skipped, leaving the HP bar,
        // collider and effect as they were.
        if (enemyController.IsMoveOut())
        {
            return;
        }
        Setup();
        if (enemyController.g_Hp.activeSelf)
        {
            isActiveHp = true;
            enemyController.g_Hp.SetActive(false);
        }
        else
        {
            isActiveHp = false;
        }
        // Hidden phase: invisible trigger, collider off, invisible effect on.
        enemyController.animator.SetTrigger(enemyController.ANI_INVISIBLE_ON);
        enemyController.ActiveBoxCollider(false);
        enemyController.ActiveEffInvisible(true, false);
        
    }
    public override void OnUpdate()
    {
        base.OnUpdate();
        if (enemyController.IsMoveOut())
        {
            return;
        }
        Move();
        // When isShoot is up, ResetValue runs before the shot; CheckShoot runs on every frame
        // whether or not a shot fired.
        if (enemyController.isShoot)
        {
            enemyController.ResetValue();
            Shoot();
        }
        enemyController.CheckShoot();
    }
    public override void OnExit()
    {
        base.OnExit();
        // Runs on every exit, including one where entry was skipped.
        enemyController.ActiveBoxCollider(true);
        // The HP bar comes back if it was showing before the invisible phase.
        if (isActiveHp)
        {
            enemyController.g_Hp.SetActive(true);
        }


    }
    void Shoot()
    {
        enemyController.MinibossShoot();
    }
    void Move()
    {
        if (isMoveFinished)
        {
            return;
        }
        // Smooth time comes from the enemy's timeMove; velocity is updated by ref on each frame.
        enemyController.transform.position = UnityEngine.Vector3.SmoothDamp(enemyController.transform.position, target, ref velocity, enemyController.timeMove);

        v3distance = target - enemyController.transform.position;
        // Squared distance, so the 0.2 threshold means about 0.45 units of real distance.
        distance = v3distance.sqrMagnitude;

        if (distance < 0.2f)
        {
            isMoveFinished = true;
            // The delayed state change is started as a coroutine on the enemy component.
            enemyController.StartCoroutine(ChangeState());
            enemyController.ActiveEffInvisible(true, true);
            enemyController.animator.SetTrigger(enemyController.ANI_INVISIBLE_OFF);
        }
    }
    private void GetTarget()
    {
        target.x = UnityEngine.Random.Range(posXMin, posXMax); ;
        // A target within 2 units of the current x is pushed left by a random offset, or mirrored
        // to the right past the bound; e.g. posXMax 4, x -2, offset 3 gives -5, and |-5| > 4 makes
        // it 1.
        if (Mathf.Abs(target.x - enemyController.transform.position.x) < 2)
        {
            float offsetX = UnityEngine.Random.Range(2, posXMax);
            target.x = enemyController.transform.position.x - offsetX;
            if (Mathf.Abs(target.x) > posXMax)
            {
                target.x = enemyController.transform.position.x + offsetX;
            }
        }
        // y is chosen independently of the x adjustment, anywhere between the inset bottom and
        // top.
        target.y =UnityEngine.Random.Range(posYMin, posYMax);
    }
    IEnumerator ChangeState()
    {
        yield return new WaitForSeconds(0.6f);
        // Bullet type SqawnEnemy leads to the spawn state; every other type goes to Idle.
        if (enemyController.typeBullet == TypeBullet.SqawnEnemy)
        {
            enemyController.fsmController.ChangeState(SkyForce.MinibossInvisibleState.SqawnEnemy);
        }
        else
        {
            enemyController.fsmController.ChangeState(SkyForce.MinibossInvisibleState.Idle);
        }
    }
}
