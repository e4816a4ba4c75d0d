/*
 * Snake bullet state: fires waves 6 to 11 one by one, half a second apart, then returns to attack
 * selection.
 */
using SkyForce.Singleton;
using System.Collections;
using UnityEngine;

public class CrabGunBulletSnake : FSMActionBoss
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

        StartCoroutine(GunSnake());
    }

    private IEnumerator GunSnake()
    {
        for (int i = 6; i < 12; i++)
        {
            yield return new WaitForSeconds(0.5f);
            _controller.bulletController.listWave[i].Shot();
        }

        // Each wave waits 0.5 s first, so the last fires at 3 s and the state changes about 4 s
        // after entry.
        Helper.StartActionNotUseCorutines(() =>
        {
            _controller.ChangeStateAttack();
        }, 1);
    }
}
