/*
 * Action for the Q1 miniboss that fires a row of small bullets from its third hand. Init caches
 * the controller and its hand-3 damage. On enter it picks one of two bullet types at random and
 * spawns five bullets moving straight down, one from each hand-3 shot point. Each bullet gets an
 * integer speed of 4, 5 or 6. It sets isGunShoot for the animator and calls ChangeState on the
 * controller after 4 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common.FSM;

public class Hand3AttackAction : FSMAction
{
    private MinibossQ1Controller _controller;
    private TypeHand3Attack type;
    private float dmg;
    public Hand3AttackAction(FSMState owner) : base(owner){}
    public void Init(MinibossQ1Controller q1){
        this._controller = q1;
        // Damage is read once here, so later changes to dmgHand3 do not reach this action.
        dmg = _controller.dmgHand3; 
    }
    public override void OnEnter()
    {
        base.OnEnter();
        // Integer Random.Range excludes its upper bound, so only the values 0 and 1 are cast to
        // the type.
        type = (TypeHand3Attack)Random.Range(0,2);
        Hand3Shoot();
        _controller.StartCoroutine(ChangeState());
        _controller.animatorController.SetBool("isGunShoot", true);
    }
    public override void OnExit()
    {
        base.OnExit();
        _controller.animatorController.SetBool("isGunShoot", false);
    }

    private void Hand3Shoot(){
        // With in-game action off, no bullets spawn, but the state change still runs after 4
        // seconds.
        if(!Singleton<GameController>.Instance.isActionIngame){
            return;
        }
        for(int i= 0; i < 5; i++){
            // Needs at least five entries in listTransPosShootHand3.
            BulletGunSmallMiniBossG1 bulletGunSmallMiniBossG1 = Singleton<GameController>.Instance.poolController.SpawnBulletHand3Q1(_controller.listTransPosShootHand3[i].position);
            float speed = Random.Range(4,7);
            if(type == TypeHand3Attack.C_GunSmall){
                bulletGunSmallMiniBossG1.Init(Vector2.down, true, speed , BulletGunSmallMiniBossG1.TypeBullet.C);
                bulletGunSmallMiniBossG1.SetUpInfo(dmg);
            }
            else if(type == TypeHand3Attack.X_GunSmall){
                bulletGunSmallMiniBossG1.Init(Vector2.down, true, speed , BulletGunSmallMiniBossG1.TypeBullet.X);
                bulletGunSmallMiniBossG1.SetUpInfo(dmg);
            }
        }
    }
    IEnumerator ChangeState(){
        yield return new WaitForSeconds(4f);
        _controller.ChangeState();
    }
}
