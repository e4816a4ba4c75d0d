/*
 * Gun part of the Q1 miniboss that acts only when called, since its per-frame UpdateEnemy is
 * emptied. Attack fires the bullet controller when in-game action is on. RotationToShip and
 * RotationAngleBase each turn the part a step toward an angle, so both must be called every frame
 * to finish the turn. Destruction spawns an explosion effect.
 */
using UnityEngine;

public class PartGunQ1 : PartEnemy
{
    [SerializeField] private float baseAngle;
    protected override void Shoot()
    {
        bulletController.Shoot();
    }

    public override void UpdateEnemy(Vector3 dir)
    {
        
    }

    public void Attack(){
        if(!Singleton<GameController>.Instance.isActionIngame){
            return;
        }
        Shoot();
    }


    private void RotationWithAngle(float angle){
        // When isRotation is false, neither rotation method turns the part.
        if (isRotation)
        {
            var targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);
            // Each call covers a fraction of the remaining turn equal to frame time times 5, about
            // 0.083 at 60 frames per second.
            rotationEnemy.rotation = Quaternion.Slerp(rotationEnemy.rotation, targetRotation, Time.deltaTime * 5);
        }
    }

    public override void RotationToShip(){
        float x = Singleton<GameController>.Instance.shipController.transform.position.x 
            - transform.position.x;
         float y = Singleton<GameController>.Instance.shipController.transform.position.y
            - transform.position.y;

        // The -90 offset makes 0 degrees mean facing +y: a ship straight above gives 90 - 90 = 0,
        // and one straight below gives -180.
        float angle = Mathf.Atan2(y, x) * Mathf.Rad2Deg - 90;

        RotationWithAngle(angle);
    }

    public void RotationAngleBase(){
        RotationWithAngle(baseAngle);
    }


    public override void FXExploision(){
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(transform.position, SkyForce.TypeEffectExploision.EffectE_xploision_Enemy_Sky2);
    }
}
