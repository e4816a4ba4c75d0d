/*
 * A homing shot fires m_bulletNum bullets of the stop-homing type, each aimed at the target and
 * set to stop homing after timeBeforeChangeMovement seconds. Shot only starts the coroutine. The
 * coroutine checks the settings and m_shooting, then spaces the bullets by m_betweenDelay.
 * ShotBulletCustom does the per-bullet setup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaveHomingElectricBallScript : UbhHomingShot
{
    [SerializeField]
    private float timeBeforeChangeMovement;

    public override void Shot()
    {
        StartCoroutine(ShotCoroutine());
    }

    private IEnumerator ShotCoroutine()
    {
        if (m_bulletNum <= 0 || m_bulletSpeed <= 0.0f)
        {
            UnityEngine.Debug.LogWarning("Cannot shot because BulletNum or BulletSpeed is not set.");
            yield break;
        }

        // If m_shooting is already set when this runs, the call fires nothing.
        if (m_shooting)
        {
            yield break;
        }
        m_shooting = true;

        for (int i = 0; i < m_bulletNum; i++)
        {
            // The delay comes before every bullet except the first, so 3 bullets with 0.2 s delay
            // take 0.4 s. FiredShot is raised before each wait.
            if (0 < i && 0.0f < m_betweenDelay)
            {
                FiredShot();
                yield return UbhUtil.WaitForSeconds(m_betweenDelay);
            }

            BBZ11CustomStopHomingAfterTime bullet = (BBZ11CustomStopHomingAfterTime)GetBullet(transform.position, transform.rotation, false);
            if (bullet == null)
            {
                // When the pool returns no bullet, the loop ends early but still reaches FiredShot
                // and FinishedShot.
                break;
            }

            // The target is looked up by tag only while none is set, and it is kept for later
            // bullets.
            if (m_targetTransform == null && m_setTargetFromTag)
            {
                m_targetTransform = UbhUtil.GetTransformFromTagName(m_targetTagName);

            }

            // The angle is computed per bullet from the current positions, so later bullets in a
            // delayed volley aim at where the target has moved to.
            float angle = UbhUtil.GetAngleFromTwoPosition(transform, m_targetTransform, shotCtrl != null ? shotCtrl.m_axisMove : UbhUtil.AXIS.X_AND_Y);
            ShotBulletCustom(bullet, m_bulletSpeed, angle, true, m_targetTransform, m_homingAngleSpeed, timeBeforeCallback: timeBeforeChangeMovement);
            AutoReleaseBullet(bullet);
        }

        FiredShot();

        FinishedShot();
        yield break;
    }
    /// <summary>
    /// Unlike a generic helper, this takes the stop-homing bullet type, so it can set the stop time
    /// before shooting.
    /// </summary>
    protected void ShotBulletCustom(
            BBZ11CustomStopHomingAfterTime bullet,
            float speed,
            float angle,
            bool homing = false,
            Transform homingTarget = null,
           float homingAngleSpeed = 0.0f,
             bool wave = false,
            float waveSpeed = 0.0f,
            float waveRangeSize = 0.0f,
            GameObject targetTurn = null,
            bool isTurnTarget = false,
            float timeBeforeCallback = 0.5f,
            float timeFlyBottom = 1f
    )
    {
        if (bullet == null)
        {
            return;
        }

        // It's important to set call Init () before Shot ().
        bullet.Init(this.character);
        // No callback is passed here, whereas MovingSplitLaserBullet passes its retarget step
        // through this same call.
        bullet.SetAutoStopHoming(timeBeforeCallback, null);

        // Shot the bullet.
        bullet.Shot(
                speed,
                angle,
                m_accelerationSpeed,
                m_accelerationTurn,
                homing,
                homingTarget,
                homingAngleSpeed,
                wave,
                waveSpeed,
                waveRangeSize,
                m_usePauseAndResume,
                m_pauseTime,
                m_resumeTime,
                shotCtrl != null ? shotCtrl.m_axisMove : UbhUtil.AXIS.X_AND_Y,
                targetTurn,
                isTurnTarget
                );
    }
}
