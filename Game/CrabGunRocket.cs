/*
 * Rocket state: fires waves 0 to 5 together three times, then returns to attack selection.
 */
using SkyForce.Singleton;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class CrabGunRocket : FSMActionBoss
{
    private BossCrabController _controller;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossCrabController)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        StartCoroutine(Shoot());
    }

    private IEnumerator Shoot()
    {
        for (int i = 0; i < 3; i ++)
        {
            for (int j = 0; j < 6; j++)
            {
                _controller.bulletController.listWave[j].Shot();
            }

            yield return new WaitForSeconds(0.5f);
        }

        // Volleys go out at 0, 0.5 and 1 s; the last wait ends at 1.5 s, so the state changes
        // about 2.5 s after entry.
        Helper.StartActionNotUseCorutines(() =>
        {
            _controller.ChangeStateAttack();
        }, 1);
    }
}
