/*
 * Attack state for the big tank boss that fires the body's strip volley and hands control back on
 * a timer. On enter it always schedules a random state change after 4 seconds. If the boss may
 * shoot, it raises the body animation layer, runs the body's three-wave strip three times one
 * second apart, and then lowers the layer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunBulletStrip : FSMActionBoss
{
    private BigbossTankZone9 _controller;
    public override void Init(EnemyController enemy){
        base.Init(enemy);
        _controller = (BigbossTankZone9) enemy;
    }
    
    public override void OnEnter(){
        base.OnEnter();
        StartCoroutine(ChangeState());
        if(_controller.IsShoot()){
            StartCoroutine(Shoot());
        }
    }

    IEnumerator ChangeState(){
        yield return new WaitForSeconds(4f);
        // Shooting ends at about 3 seconds, after three one-second waits, so the body layer is
        // already off when this fires at 4 seconds.
        _controller.ChangeRandomState();
    }

    IEnumerator Shoot()
    {
        _controller.animatorController.SetLayerWeight(_controller.indexLayerBody, 1);
        for (int i = 0; i < 3; i++)
        {
            // Each strip is its own coroutine firing waves 0.3 seconds apart, so consecutive
            // strips do not overlap.
            StartCoroutine(_controller.bodyBoss.ShootBulletStrip());
            yield return new WaitForSeconds(1f);
        }
        _controller.animatorController.SetLayerWeight(_controller.indexLayerBody, 0);
    }
}
