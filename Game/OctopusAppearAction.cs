/*
 * FSM action for the octopus appear state: after TIME_ACTION seconds it starts the boss attack
 * loop and turns on the play timer.
 */
using System.Collections;
using UnityEngine;

public class OctopusAppearAction : FSMActionBoss
{
    private BossOctopusController _controller;
    [SerializeField] [Tooltip("Time action must be greater than sum(start, appear) animation length")] private float TIME_ACTION;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        StartCoroutine(IEChangeState());
    }
    IEnumerator IEChangeState()
    {
        yield return new WaitForSeconds(TIME_ACTION);
        _controller.ChangeAttackState();
        Singleton<GameController>.Instance.data.isActiveTimePlay = true;
    }
}
