/*
 * Boss hand part whose attacks are fired only by callers, since its own aiming and Shoot overrides
 * are empty. Its bullet controller is treated as a MultiBulletController. GunStrip fires wave 0,
 * GunBulletFollowShip fires waves 1 and 2, and GunRocket fires wave 3. Each attack runs only while
 * IsShoot holds. GetPosHand exposes the gun transform, and destruction spawns an explosion effect
 * and shakes the camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandBossAttack : PartEnemy
{
    private MultiBulletController multiBullet;
    [SerializeField] private Transform transGun;
    public override void InitInfor(InfoWave infoWave){
        base.InitInfor(infoWave);
        this.multiBullet = (MultiBulletController) bulletController;
    }
    public void GunStrip(){
        if(IsShoot()){
            multiBullet.listWave[0].Shot();
        }
    }

    public void GunBulletFollowShip(){
        if(IsShoot()){
            // IsShoot is checked only here, so wave 2 still fires half a second after wave 1
            // without a new check.
            StartCoroutine(GunFollowShip());
        }
    }

    IEnumerator GunFollowShip(){
        // The loop runs for i = 1 and 2 only, with a 0.5 second gap between the two waves.
        for(int i = 1; i < 3; i++){
            multiBullet.listWave[i].Shot();
            yield return new WaitForSeconds(0.5f);
        }
    }

    public override void RotationToShip()
    {
    }

    protected override void Shoot()
    {
    }

    public Transform GetPosHand(){
        return transGun.transform;
    }

    public void GunRocket(){
         if(IsShoot()){
            multiBullet.listWave[3].Shot();
        }
    }

    /// <summary>
    /// True while the part is alive and in-game action is on.
    /// </summary>
    bool IsShoot(){
        return !isDie && Singleton<GameController>.Instance.isActionIngame;
    }

    public override void FXExploision(){
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(transform.position, SkyForce.TypeEffectExploision.EffectE_xploision_Enemy_Water3);
        EventManager.Instance.Raise(new EventShakingCamera());
    }
}
