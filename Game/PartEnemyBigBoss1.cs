/*
 * A gun part that uses the Sky3 explosion effect. Whenever Shoot is called, it triggers its gun
 * animation if one is present and then fires the bullet controller.
 */
using UnityEngine;
using SkyForce;

public class PartEnemyBigBoss1 : PartEnemy
{
    public override void FXExploision()
    {
        GameController.Instance.poolController.SpawnFXExloision(transform.position, TypeEffectExploision.EffectE_xploision_Enemy_Sky3);
    }

    protected override void Shoot()
    {
        if (animatorGun != null)
        {
            animatorGun.SetTrigger(Helper.gun);
        }

        bulletController.Shoot();
    }
}
