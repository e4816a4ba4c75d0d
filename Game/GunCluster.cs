/*
 * State for the small boss that launches two splitting bullets and then alternates state. If the
 * part is dead it does nothing at all. Otherwise, when in-game action is on, it spawns two large
 * BulletMoveTarget bullets half a second apart from the first two gun cluster points and registers
 * them on the tank boss. After 2 seconds it always alternates state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GunCluster : FSMActionBoss
{
    private BossSmallController _controller;
    public override void Init(EnemyController enemy){
        base.Init(enemy);
        _controller = (BossSmallController) enemyController;
    }
    public override void OnEnter(){
        base.OnEnter();
        // Returning here also skips the state-change timer, so a dead part stays in this state.
        if(_controller.isDie){
            return;
        }
        if(Singleton<GameController>.Instance.isActionIngame){
            StartCoroutine(Shoot());
        }
        StartCoroutine(ChangeState());
    }

    IEnumerator Shoot(){
        for(int i = 0; i < 2 ; i++){ 
            // Needs at least two entries in listTransGunCluster; the bullets belong to the tank
            // boss, which owns the prefab and the tracking list.
            BulletMoveTarget bullet = Singleton<GameController>.Instance.poolController.GetPoolBulletMoveTargetZ9(_controller.listTransGunCluster[i].position, _controller.bossTankZone9.prefabBulletMoveTarget);
            bullet.Init(_controller.bossTankZone9);
            // Passing false picks the large variant, which splits into three random bullets on
            // arrival.
            bullet.Setup(false);
            _controller.bossTankZone9.listBulletsMoveTarget.Add(bullet);
            yield return new WaitForSeconds(0.5f);
        }
    }

    IEnumerator ChangeState(){
        yield return new WaitForSeconds(2f);
        _controller.AlternateState();
    }
}
