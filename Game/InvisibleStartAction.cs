/*
 * Runs the invisible miniboss's opening move. On entry it turns invisible, disables its collider
 * and eases straight down, keeping x, to a point 4 to 6 units below the top side. On arrival it
 * triggers the visible animation, and one second later it switches to the SqawnEnemy state. OnExit
 * re-enables the collider and calls the invisible effect with different flags than on entry. Init
 * must be called before the state is entered.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common.FSM;
using SkyForce;
public class InvisibleStartAction : FSMAction
{
    private MinibossInvisible enemyController;
    Vector3 target;
    private Vector3 velocity = Vector3.zero;
    private Vector3 v3distance;
    float distance;
    /// <summary>
    /// Fixed SmoothDamp smooth time, not taken from the enemy.
    /// </summary>
    private float timeMove = 1.5f;
    bool isMoveFinished;
    public InvisibleStartAction(FSMState owner) : base(owner)
    {
    }
    public void Init( MinibossInvisible enemy)
    {
        enemyController = enemy;
    }
   
    

    public override void OnEnter()
    {
        base.OnEnter();
        Setup();
        enemyController.ActiveBoxCollider(false);
        enemyController.ActiveEffInvisible(true, false);
        enemyController.animator.SetTrigger(enemyController.ANI_INVISIBLE_ON);
    }
    private void Setup()
    {
        isMoveFinished = false;
        target = Vector3.zero;
        target.x = enemyController.transform.position.x;
        // Example: a top side at y 10 gives a target y between 4 and 6.
        target.y = Singleton<GameManager>.Instance.tranSideTop.position.y - UnityEngine.Random.Range(4f, 6f);
    }
    public override void OnUpdate()
    {
        base.OnUpdate();
        Move();
        
    }
    public override void OnExit()
    {
        base.OnExit();


        enemyController.ActiveBoxCollider(true);
        enemyController.ActiveEffInvisible(false, true);
    }
    void Move()
    {
        if (isMoveFinished)
        {
            return;
        }
        enemyController.transform.position = Vector3.SmoothDamp(enemyController.transform.position, target, ref velocity, timeMove);

        v3distance = target - enemyController.transform.position;
        // Squared distance; below 0.2 means within about 0.45 units.
        distance = v3distance.sqrMagnitude;
        if (distance < 0.2f)
        {
            // Set before the coroutine starts, so the state change is queued once.
            isMoveFinished = true;
            enemyController.animator.SetTrigger(enemyController.ANI_INVISIBLE_OFF);
            enemyController.StartCoroutine(ChangeState());
        }
    }
    IEnumerator ChangeState()
    {
        yield return new WaitForSeconds(1);
        enemyController.fsmController.ChangeState(MinibossInvisibleState.SqawnEnemy);
    }
}
