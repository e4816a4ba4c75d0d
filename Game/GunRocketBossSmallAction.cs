/*
 * A boss attack state: on entry a live boss fires rocket waves when in-game action is on, and in
 * either case switches to its next state after 4 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GunRocketBossSmallAction : FSMActionBoss
{
    private BossSmallController _controller;
   
    public override void Init(EnemyController enemy){
        base.Init(enemy);
        // enemyController must be a BossSmallController, or this cast throws.
        _controller = (BossSmallController) enemyController;
    }

    public override void OnEnter(){
        base.OnEnter();
        if(_controller.isDie){
            return;
        }
        if(Singleton<GameController>.Instance.isActionIngame){
            StartCoroutine(GunRocket());
        }
        // Started even when action is off, so the state machine keeps advancing without firing.
        StartCoroutine(ChangeState());
    }

    IEnumerator GunRocket(){
        // Five pairs of waves 0 and 1, 0.5 s apart, so about 2 s of fire inside a 4 s state.
        for(int i = 0; i < 5; i++ ){
            _controller.muiltiBulletController.listWave[0].Shot();
            _controller.muiltiBulletController.listWave[1].Shot();
            yield return new WaitForSeconds(0.5f);
        }
        
    }

    IEnumerator ChangeState(){
        yield return new WaitForSeconds(4f);
        _controller.AlternateState();
    }
}
