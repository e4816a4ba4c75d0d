/*
 * Runs the tank miniboss's entrance. On entry it keeps the current x and picks a random y 5 to 6
 * units below the top side, then eases there with SmoothDamp using a 4 s smooth time. Within 1.3
 * units it triggers the moveUp animation and the chain effect once. Within 1 unit it switches to
 * Attack_Stage_1 and raises a camera shake event.
 */
using UnityEngine;
using Common.FSM;
using SkyForce;
public class MinibossTankStartMoveAction : FSMAction
{
    private MinibossTank controller;
    /// <summary>
    /// Not cleared in Reset, so a second entry starts from the last velocity.
    /// </summary>
    private Vector3 velocity;
    private bool isMoveFinished;
    private bool isChangeAni;
    private Vector3 target = Vector3.zero;
    /// <summary>
    /// The larger offset gives the lower bound: a top side at y 10 yields a target y between 4 and
    /// 5.
    /// </summary>
    private float offsetYtop = 6f;
    private float offsetYbottom = 5f;

    private float timeMove = 4f;
    private float distance;
    public MinibossTankStartMoveAction(FSMState owner) : base(owner)
    {
    }
    public void Init(MinibossTank boss)
    {
        controller = boss;
    }
    public override void OnEnter()
    {
        base.OnEnter();
        Reset();
        target.x = controller.transform.position.x;
        target.y = Random.Range(Singleton<GameManager>.Instance.tranSideTop.position.y - offsetYtop, Singleton<GameManager>.Instance.tranSideTop.position.y - offsetYbottom);
    }
    private void Reset()
    {
        isMoveFinished = false;
        isChangeAni = false;

    }
    public override void OnUpdate()
    {
        base.OnUpdate();
        Move();
        
    }
    void Move()
    {
        if (isMoveFinished)
        {
            return;
        }
        controller.transform.position = Vector3.SmoothDamp(controller.transform.position, target, ref velocity, timeMove);

        // Real distance here, not squared.
        distance =Vector3.Distance(controller.transform.position, target);
       
        // isChangeAni keeps the animation and chain effect from firing again on later frames.
        if (!isChangeAni && distance < 1.3f )
        {
            isChangeAni = true;
            controller.animatorCtr.SetTrigger(Helper.moveUp);
            controller.objFXChainTank.SetActive(true);
        }

        if (distance < 1)
        {
            // Stops further moves and state changes after the first arrival.
            isMoveFinished = true;
            controller.fsmMinibossTank.ChangeState( MinibossTankStage.Attack_Stage_1);
            EventManager.Instance.Raise(new EventShakingCamera());
        }
    }
}
