/*
 * Boss action that, when entered while its object is active, fires the first six emitters in the
 * controller's bullet list in turn, then waits half a second and changes the attack state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OctopusHeadHomingMissileAction : FSMActionBoss
{
    BossOctopusController _controller;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;
    }
    public override void OnEnter()
    {
        base.OnEnter();

        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(IEShoot());
        }
    }
    
    private IEnumerator IEShoot()
    {
        // The delay is drawn once per attack, so every wait between shots in one attack has the
        // same length.
        var delay = Random.Range(0.1f, 0.2f);
        for (int i = 0; i < 6; i++)
        {
            _controller._multiBulletController.listWave[i].Shot();
            yield return new WaitForSeconds(delay);
        }
        yield return new WaitForSeconds(0.5f);
        _controller.ChangeAttackState();
    }
}
