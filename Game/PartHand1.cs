/*
 * Hand part that does nothing per frame and attacks only through HandAttack, which fires when
 * in-game action is on. Shoot fires every wave of its MultiBulletController in the same frame.
 * Destruction spawns an explosion and scales the arm transform to zero to hide it.
 */
using UnityEngine;

public class PartHand1 : PartEnemy
{
    [SerializeField] private Transform transArm;
    public override void UpdateEnemy(Vector3 dir)
    {
    }

    protected override void Shoot()
    {
        // The cast throws if the bullet controller is not a MultiBulletController.
        MultiBulletController multiBulletController = (MultiBulletController) bulletController;
        for(int i = 0; i < multiBulletController.listWave.Count; i++){
            multiBulletController.listWave[i].Shot();
        }  
    }

    public virtual void HandAttack(){
        if(!Singleton<GameController>.Instance.isActionIngame){
            return;
        }
        Shoot();
    }

    public override void FXExploision(){
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(transform.position, SkyForce.TypeEffectExploision.EffectE_xploision_Enemy_Sky3);
        transArm.localScale = Vector3.zero;
    }
}
