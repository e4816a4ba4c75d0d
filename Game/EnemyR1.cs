/*
 * An enemy that follows a path and alternates between two firing patterns. Every five seconds,
 * Shoot triggers the up or the down rotation animation in turn. On a random interval of 1.5 to 2.5
 * seconds it may fire wave 0 or wave 1 of its bullet controller, depending on the current rotation
 * flag.
 */
using UnityEngine;
using DG.Tweening;
using System;
using SkyForce;

public class EnemyR1 : EnemyMoveFollowPath
{
    public MultiBulletController bulletController;
    [SerializeField] private Animator animatorRotation;
    [SerializeField] private AnimationR1Controller animationSpine;

    const string Aimation_Rotation_Up = "IsRotationUp";
    const string Aimation_Rotation_Down = "IsRotationDown";

    /// <summary>
    /// Seconds between rotation switches; the switch happens once the accumulated time is strictly
    /// greater.
    /// </summary>
    float timeChangeAnimation = 5;

    float tmpTimePerShot;
    float timePerShot;
    float tmpTimeChangeAnimation;
    bool isRotationUp = false;

    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);

        bulletController.InitBullet(this, false);

        timePerShot = UnityEngine.Random.Range(1.5f, 2.5f);

        tmpTimePerShot = 0;

        isRotationUp = true;
    }

    /// <summary>
    /// Pools one bullet for each of the first two waves, so listWave needs at least two entries.
    /// </summary>
    public override void PoolBullet()
    {
        UbhObjectPool.instance.CreatePool(bulletController.listWave[0].m_bulletPrefab, 1);
        UbhObjectPool.instance.CreatePool(bulletController.listWave[1].m_bulletPrefab, 1);
    }

    protected override void Shoot()
    {
        tmpTimeChangeAnimation += Time.deltaTime;

        //Change animation bullet
        if (tmpTimeChangeAnimation > timeChangeAnimation)
        {
            tmpTimeChangeAnimation = 0;
            // The flag is cleared in the same step that triggers the up rotation. So wave 0 fires
            // before the first switch and after each down trigger, and wave 1 fires after each up
            // trigger.
            if(isRotationUp == true)
            {
                isRotationUp = false;

                if (animationSpine != null)
                {
                    animationSpine.RotationUp();
                }

                animatorRotation.SetTrigger(Aimation_Rotation_Up);
            }
            else
            {
                isRotationUp = true;

                if (animationSpine != null)
                {
                    animationSpine.RotationDown();
                }

                animatorRotation.SetTrigger(Aimation_Rotation_Down);
            }
        }

        tmpTimePerShot += Time.deltaTime;

        if (tmpTimePerShot > timePerShot)
        {
            tmpTimePerShot = 0;

            // Integer Random.Range gives 0 to 99, so a shootPercent of 30 fires on 30 of 100
            // rolls; a missed roll still resets the timer.
            if (UnityEngine.Random.Range(0, 100) < shootPercent)
            {
                if (isRotationUp)
                {
                    bulletController.listWave[0].Shot();
                }
                else
                {
                    bulletController.listWave[1].Shot();
                }
            }
        }
    }

    public override void FXExploision()
    {
        GameController.Instance.poolController.SpawnFXExloision(transform.position, TypeEffectExploision.EffectE_xploision_Enemy_Sky3);
    }
}
