/*
 * A gun part whose only change is spawning the Sky3 effect for its explosion.
 */
using DG.Tweening;
using UnityEngine;
using SkyForce;

public class PartEnemyC1 : PartEnemy
{
    public override void FXExploision()
    {
        GameController.Instance.poolController.SpawnFXExloision(transform.position,TypeEffectExploision.EffectE_xploision_Enemy_Sky3);
    }
}
