/*
 * Fires waves 7 through 12 from the controller's wave list in three quick pairs and then asks the
 * controller for the next attack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MB1Z11RocketBulletAction : FSMActionBoss
{
    private MiniBoss1Z11Controller _controller;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss1Z11Controller)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        StartCoroutine(IEAttack());
    }

    IEnumerator IEAttack()
    {
        for (int i = 7; i < 13; i++)
        {
            _controller._multiBulletController.listWave[i].Shot();
            // The pause follows only the even indices 8, 10 and 12. As a result, 7 and 8, 9 and
            // 10, and 11 and 12 fire together, 0.1 s apart, and the state changes after 0.3 s.
            if (i % 2 == 0)
                yield return new WaitForSeconds(0.1f);
        }
        _controller.ChangeAttackState();
    }
}
