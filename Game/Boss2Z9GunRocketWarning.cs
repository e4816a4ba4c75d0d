/*
 * Calls down warned rockets from above the screen. If the game is in its action phase, three
 * pooled rockets are taken from the pool each round, for five rounds spaced five seconds apart.
 * The controller is asked for a new state after 1.5 seconds.
 */
using System.Collections;
using UnityEngine;

public class Boss2Z9GunRocketWarning : FSMActionBoss
{
    private Miniboss2Zone9Controller _controller;
    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (Miniboss2Zone9Controller) enemyController;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        if (Singleton<GameController>.Instance.isActionIngame)
        {
            StartCoroutine(SpawnRocketWarning());
        }
        
        StartCoroutine(ChangeState());
    }

    IEnumerator SpawnRocketWarning()
    {
        Vector3 pos = Vector3.zero;
        // All rockets are taken from the pool at this point above the top edge. InitInfor then
        // picks each rocket's own target and moves it.
        pos.y = Singleton<GameManager>.Instance.tranSideTop.position.y + 2;

        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                RocketWarningZ9 rocketWarning = Singleton<GameController>.Instance.poolController.GetPoolRocketWarning(pos, _controller.rocketWarningPrefab);
                rocketWarning.InitInfor();
            }
            yield return new WaitForSeconds(5);
        }

        
    }

IEnumerator ChangeState()
    {
        yield return new WaitForSeconds(1.5f);
        _controller.ChangState(3);
    }
}
