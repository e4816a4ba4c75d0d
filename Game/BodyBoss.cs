/*
 * Body part of the big boss that fires only when a caller asks it to, since its own aiming and
 * Shoot overrides are empty. Its bullet controller is treated as a MultiBulletController holding
 * indexed waves. ShootBulletStrip fires waves 0 to 2 in turn as a coroutine, and
 * ShootBulletRadiate fires wave 3. On destruction it spawns an explosion effect and raises a
 * camera-shake event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BodyBoss : PartEnemy
{
    private MultiBulletController multiBullet;
    public override void InitInfor(InfoWave infoWave){
        base.InitInfor(infoWave);
        // The cast throws if the assigned bullet controller is not a MultiBulletController;
        // listWave needs at least four entries for index 3 to exist.
        this.multiBullet = (MultiBulletController) bulletController;
    }
    public IEnumerator ShootBulletStrip(){
        for(int i = 0; i < 3; i++){
            multiBullet.listWave[i].Shot();
            // With 0.3 seconds between waves, wave 2 fires about 0.6 seconds after wave 0.
            yield return new WaitForSeconds(0.3f);
        }
    }
    public void ShootBulletCluster(){}
    public void ShootBulletSingle(){}

    public void ShootBulletRadiate(){
        multiBullet.listWave[3].Shot();
    }

    public override void RotationToShip(){}
    protected override void Shoot(){}

    public override void FXExploision(){
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(transform.position, SkyForce.TypeEffectExploision.EffectE_xploision_Enemy_Sky3);
        EventManager.Instance.Raise(new EventShakingCamera());
    }
}
