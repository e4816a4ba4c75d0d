/*
 * Brings the boss into play by flying it to (0, 3) over 1.5 seconds, then switches the state
 * machine to state 1. Colliders are turned off on every entry. The start animation is triggered
 * only on the first entry, 1.4 seconds in. The shield is activated only on the first exit. Both
 * flags persist for the component's lifetime, because only Init sets them.
 */
using System.Collections;
using UnityEngine;

public class Boss2Z9MoveStart : FSMActionBoss
{
    protected Miniboss2Zone9Controller _controller;
    protected Vector3 target;
    protected bool isStart;

    private bool isActiveShield;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);

        _controller = (Miniboss2Zone9Controller) enemyController;

        isStart = false;
        isActiveShield = true;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        target = new Vector3(0, 3, 0);
        _controller.moveLineBody.SetupBeforMove();
        
        if (!isStart)
        {
            StartCoroutine(TransformAni());
            isStart = true;
        }

        // The body colliders stay off while the boss enters; CheckDiePart turns them back on.
        _controller.ActiveBox(false);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        
        _controller.moveLineBody.MoveToTargetWithTime(_controller.transform, target, 1.5f, OnMoveCompleted);
    }

    void OnMoveCompleted()
    {
        _controller.fsmController.ChangeToStateId(1);
    }

    public override void OnExit()
    {
        base.OnExit();

        // The shield is raised only on the first exit; later shield raising is done by
        // CheckDiePart.
        if (isActiveShield)
        {
            _controller.shieldBoss.ActiveShield(_controller);
            isActiveShield = false;
        }
    }

    protected IEnumerator TransformAni()
    {
        yield return new WaitForSeconds(1.4f);
        _controller.animator.SetTrigger("start");
    }
}
