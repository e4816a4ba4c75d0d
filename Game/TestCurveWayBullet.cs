/*
 * A shot pattern that fires m_bulletNum curve bullets one after another, all at m_startAngle. Each
 * bullet gets a timer that turns it to 180 degrees and then runs the optional callback, so the
 * callback runs once for each bullet that gets its turn. The delays are offset so that all bullets
 * turn at the same moment. The parameterless Shot override runs the same coroutine without a
 * callback.
 */
using System.Collections;
using UnityEngine.Events;
using UnityEngine;

public class TestCurveWayBullet : UbhNwayShot
{
    [UnityEngine.RangeAttribute(-180f, 180f)]
    [UnityEngine.HeaderAttribute("===== TestCurveWayBullet Settings =====")]
    public float m_startAngle;
    public float timeRunningBeforeCallback;
    public float timeAttackBottom;

    public float m_betweenDelay = 0.1f;

    public override void Shot()
    {
        StartCoroutine(ShotCoroutine());
    }

    public  void Shot(UnityAction callback = null)
    {
        StartCoroutine(ShotCoroutine(callback));
    }

    private IEnumerator ShotCoroutine(UnityAction callback = null)
    {
        if (m_bulletNum <= 0 || m_bulletSpeed <= 0)
        {
            Debug.LogWarning("Cannot shot because BulletNum or BulletSpeed is not set.");
            yield break;
        }

        // If a run is already in progress, this call returns without firing.
        if (m_shooting)
            yield break;
        m_shooting = true;

        for (int i = 0; i < m_bulletNum; ++i)
        {
            // The pause before each later bullet happens only when m_nextLineDelay is positive,
            // but its length comes from m_betweenDelay.
            if (0 < i && 0.0f < m_nextLineDelay)
            {
                FiredShot();

                yield return UbhUtil.WaitForSeconds(m_betweenDelay);
            }

            // The explicit cast throws if the pooled bullet is not an MB2Z10CustomCurveBullet. A
            // null result ends the loop, and FiredShot and FinishedShot still run afterwards.
            var bullet = (MB2Z10CustomCurveBullet)GetBullet(transform.position, transform.rotation);
            if (bullet == null) break;
            // Bullet i leaves about i times m_betweenDelay after the first one, so subtracting
            // that offset lines every turn up with timeRunningBeforeCallback. With 1.0 and 0.1,
            // bullet 3 waits 0.7 seconds.
            var timeDelayCallback = timeRunningBeforeCallback - m_betweenDelay * i;
            ShotBulletCustom(bullet, m_bulletSpeed, m_startAngle , false, null, 0.0f, false, 0.0f, 0.0f, null, false, callback, timeDelayCallback, timeAttackBottom+ m_betweenDelay * i);
            AutoReleaseBullet(bullet);
        }
        FiredShot();
        FinishedShot();
    }

    protected void ShotBulletCustom(MB2Z10CustomCurveBullet bullet, float speed, float angle, bool homing = false, Transform homingTarget = null, float homingAngleSpeed = 0.0f, bool wave = false, float waveSpeed = 0.0f, float waveRangeSize = 0.0f, GameObject targetTurn = null, bool isTurnTarget = false, UnityAction callback = null, float timeBeforeCallback = 0.5f, float timeFlyBottom = 1f)
    {
        if (bullet == null) return;

        // Init and the timer are set up before Shot, so the bullet carries its callback from the
        // moment it starts moving.
        bullet.Init(character);
        // The timer is registered before Shot. Its body re-shoots the bullet at a fixed angle of
        // 180, keeping the original speed, then tells the caller.
        bullet.SetCallbackCondition(timeBeforeCallback, () =>
        {
            bullet.ApplyNewMovement(speed, 180, 0f, 0f, false, null, 0.0f, false, 0.0f, 0.0f, false, 0.0f, 0.0f, UbhUtil.AXIS.X_AND_Y, null, true);
            if (callback != null) callback();

        }, true);
        bullet.Shot(speed, angle, m_accelerationSpeed, m_accelerationTurn, homing, homingTarget, homingAngleSpeed, wave, waveSpeed, waveRangeSize, m_usePauseAndResume, m_pauseTime, m_resumeTime, (shotCtrl != null) ? shotCtrl.m_axisMove : UbhUtil.AXIS.X_AND_Y, targetTurn, isTurnTarget);
    }
}
