/*
 * Runs four pincer passes in a row. Each pass takes a random live tentacle, sets its main animator
 * layer weight to 0 and plays the pincer start. It then fires the first wave of the tentacle's
 * bullet controller and, after three seconds, plays the finish and resets the tentacle animations.
 * After the four passes the next attack state is requested. WaveBulletCustomOrbit fires
 * m_bulletNum pooled bullets from spawnPosition, or from its own transform, and can move each
 * bullet onto a second orbit after a staggered delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class OctopusTentcleAllRangeAction : FSMActionBoss
{
    private BossOctopusController _controller;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(IEShoot());
        }
    }

    private IEnumerator IEShoot()
    {
        // A pass with no usable tentacle skips its three-second wait, so passes can follow one
        // another with no pause.
        for (int i = 0; i < 4; i++)
        {
            OctopusTentaclePart part = _controller._tentacleManager.GetRandomAliveTentacle();
            if (part != null && part.bulletController != null)
            {
                Animator animator = part.GetAnimator();
                animator.SetLayerWeight((int)OctopusTentacleManager.ETentacleLayer.MainLayer, 0);
                animator.SetTrigger("AttackPincerStart");
                // The casts expect the part's bullet controller to be a MultiBulletController
                // whose first wave carries a WaveBulletCustomOrbit.
                MultiBulletController bulletController = (MultiBulletController)part.bulletController;
                WaveBulletCustomOrbit waveCustom = bulletController.listWave[0].GetComponent<WaveBulletCustomOrbit>();
                // Passing null selects the callback overload with no callback, so the bullets call
                // nothing back when they switch orbit.
                waveCustom.Shot(null);
                yield return new WaitForSeconds(3);
                animator.SetTrigger("AttackPincerFinish");
                _controller._tentacleManager.ResetAnimation();
            }
        }
        yield return null;
        _controller.ChangeAttackState();
    }
}

public class WaveBulletCustomOrbit : UbhBaseShot
{
    public Transform spawnPosition;

    [Range(-180, 180)]
    [Header("===== Orbit 1 Settings =====")]
    public float m_startAngle;
    public Transform m_targetTransform;
    public float timeRunningBeforeCallback;
    public float timeAttackBottom;

    [Header("===== Orbit 2 Settings =====")]
    [SerializeField] private bool isActiveOrbit2;
    [SerializeField] private float speed2;
    [SerializeField] private float angle2;
    [SerializeField] private float accelSpeed2;
    [SerializeField] private float accelTurn2;

    public float m_betweenDelay = 0.1f;
    [FormerlySerializedAs("_NextLineDelay")] public float m_nextLineDelay = 0.1f;

    public override void Shot()
    {
        StartCoroutine(ShotCoroutine());
    }

    /// <summary>
    /// The parameterless override passes no callback. This overload hands a callback down to every
    /// bullet's second-orbit switch.
    /// </summary>
    public void Shot(UnityEngine.Events.UnityAction callback = null)
    {
        StartCoroutine(ShotCoroutine(callback));
    }

    private IEnumerator ShotCoroutine(UnityEngine.Events.UnityAction callback = null)
    {
        // Nothing is fired unless at least one bullet and a positive speed are set.
        if (m_bulletNum <= 0 || m_bulletSpeed <= 0f)
        {
            Debug.LogWarning("Cannot shot because BulletNum or BulletSpeed is not set.");
            yield break;
        }

        // A call made while a volley is in progress returns without firing.
        if (m_shooting)
        {
            yield break;
        }
        m_shooting = true;

        for (int i = 0; i < m_bulletNum; ++i)
        {
            // Every bullet after the first is preceded by FiredShot and a wait of m_betweenDelay.
            // This happens only when m_nextLineDelay is positive; otherwise all bullets leave in
            // the same frame.
            if (0 < i && 0f < m_nextLineDelay)
            {
                FiredShot();
                yield return UbhUtil.WaitForSeconds(m_betweenDelay);
            }
            OctopusCustomOrbitBullet bullet = null;
            if (spawnPosition == null)
            {
                bullet = (OctopusCustomOrbitBullet)GetBullet(transform.position, transform.rotation, false);
            }
            else
            {
                bullet = (OctopusCustomOrbitBullet)GetBullet(spawnPosition.position, transform.rotation, false);
            }
            if (bullet == null)
            {
                // If the pool returns no bullet, the volley stops early but still reaches
                // FiredShot and FinishedShot.
                break;
            }

            float angle = m_startAngle;
            if (m_targetTransform != null)
            {
                // With a target set, the angle toward the target is added to m_startAngle. For
                // example, a start of 30 and a target at 90 gives 120.
                angle += UbhUtil.GetAngleFromTwoPosition(transform, m_targetTransform, shotCtrl != null ? shotCtrl.m_axisMove : UbhUtil.AXIS.X_AND_Y);
            }

            // Homing, wave and turn-target options are all off here. Only the callback and
            // timeRunningBeforeCallback are passed through.
            ShotBulletCustom(i, bullet, m_bulletSpeed, angle, false, null, 0f, false, 0f, 0f, null, false, callback, timeRunningBeforeCallback);
            AutoReleaseBullet(bullet);
        }

        FiredShot();
        FinishedShot();
    }

    /// <summary>
    /// Starts the bullet with the shot's base acceleration and pause settings. When isActiveOrbit2
    /// is set, it also schedules a switch to a second movement.
    /// </summary>
    protected void ShotBulletCustom(int indexOrder, OctopusCustomOrbitBullet bullet,
    float speed, float angle, bool homing = false, Transform homingTarget = null, float homingAngleSpeed = 0f,
    bool wave = false, float waveSpeed = 0f, float waveRangeSize = 0f,
    GameObject targetTurn = null, bool isTurnTarget = false, UnityEngine.Events.UnityAction callback = null, float timeBeforeCallback = 0.5f)
    {
        if (bullet == null)
        {
            return;
        }

        bullet.Init(character);
        bullet.Shot(speed, angle, m_accelerationSpeed, m_accelerationTurn,
            homing, homingTarget, homingAngleSpeed,
            wave, waveSpeed, waveRangeSize,
            m_usePauseAndResume, m_pauseTime, m_resumeTime,
            shotCtrl != null ? shotCtrl.m_axisMove : UbhUtil.AXIS.X_AND_Y,
            targetTurn, isTurnTarget);

        // Without isActiveOrbit2 no switch is scheduled, and the callback is never called.
        if (isActiveOrbit2)
        {
            // Each later bullet's condition is shorter by the time it was delayed. With
            // timeBeforeCallback 2 and m_betweenDelay 0.1, bullet 5 gets 2 - 0.5 = 1.5.
            float timeCondition = timeBeforeCallback - m_betweenDelay * indexOrder;
            // Acceleration grows with the bullet's order and turn shrinks. With accelSpeed2 2,
            // accelTurn2 10 and m_bulletNum 6, bullet 2 gets 2 × 2 × 0.5 = 2 and 10 × 4 × 0.7 =
            // 28.
            float newAccelSpeed = accelSpeed2 * indexOrder * 0.5f;
            float newAccelTurn = accelTurn2 * (m_bulletNum - indexOrder) * 0.7f;
            bullet.SetCallbackCondition(timeCondition, () =>
            {
                bullet.ApplyNewMovement(speed2, angle2, newAccelSpeed, newAccelTurn,
                    false, null, 0f,
                    false, 0f, 0f,
                    false, 0f, 0f,
                    UbhUtil.AXIS.X_AND_Y,
                    null, true);
                // The callback runs inside each bullet's switch, so a volley of several bullets
                // calls it several times.
                if (callback != null) callback();
            }, true);
        }
    }
}
