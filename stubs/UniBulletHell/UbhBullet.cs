// Stand-in for Uni Bullet Hell (UbhBullet), with the members the game added to it (Init by its
// owner, atk, isEnemyBullet, UpdateMove, the hit on the ship, a turn toward a target at the shot,
// ApplyNewMovement mid-flight): a bullet flying at its angle and
// speed (with acceleration, turning, homing, wave and pause as a shot sets them), back in the pool
// when it has flown past the screen (after m_lifeTime seconds) or hit the ship. UpdateMove runs each
// frame for every active bullet of the pool (one not shot does not move).
using UnityEngine;

public class UbhBullet : MonoBehaviour
{
    public float m_lifeTime = 2f;
    public float atk;
    public bool isEnemyBullet;
    public bool shooting;
    public float m_speed;
    public float m_angle;
    public float m_accelerationSpeed;
    public float m_accelerationTurn;
    public bool m_homing;
    public Transform m_homingTarget;
    public float m_homingAngleSpeed;
    public bool m_wave;
    public float m_waveSpeed;
    public float m_waveRangeSize;
    public bool m_pauseAndResume;
    public float m_pauseTime;
    public float m_resumeTime;
    public UbhUtil.AXIS m_axisMove = UbhUtil.AXIS.X_AND_Y;

    protected EnemyController enemyController;
    protected Transform transformBullet;
    protected Vector3 posExploision;

    private float time;
    private float baseAngle;

    /// <summary>Set up by the shot that fires it, for its owner.</summary>
    public virtual void Init(Object character)
    {
        enemyController = character as EnemyController;
        transformBullet = transform;
    }

    public void Shot(float speed, float angle)
    {
        Shot(speed, angle, 0f, 0f, false, null, 0f, false, 0f, 0f, false, 0f, 0f, UbhUtil.AXIS.X_AND_Y);
    }

    public void Shot(float speed, float angle, float accelSpeed, float accelTurn, bool homing, Transform homingTarget,
        float homingAngleSpeed, bool wave, float waveSpeed, float waveRangeSize, bool pauseAndResume, float pauseTime,
        float resumeTime, UbhUtil.AXIS axisMove)
    {
        Shot(speed, angle, accelSpeed, accelTurn, homing, homingTarget, homingAngleSpeed, wave, waveSpeed, waveRangeSize,
            pauseAndResume, pauseTime, resumeTime, axisMove, null, false);
    }

    /// <summary>As Shot, turned at the start toward targetTurn when isTurnTarget.</summary>
    public void Shot(float speed, float angle, float accelSpeed, float accelTurn, bool homing, Transform homingTarget,
        float homingAngleSpeed, bool wave, float waveSpeed, float waveRangeSize, bool pauseAndResume, float pauseTime,
        float resumeTime, UbhUtil.AXIS axisMove, GameObject targetTurn, bool isTurnTarget)
    {
        ApplyNewMovement(speed, angle, accelSpeed, accelTurn, homing, homingTarget, homingAngleSpeed, wave, waveSpeed,
            waveRangeSize, pauseAndResume, pauseTime, resumeTime, axisMove, targetTurn, isTurnTarget);
        time = 0f;
        shooting = true;
    }

    /// <summary>A flying bullet takes a new heading, speed and motion from where it is, its flight time kept.</summary>
    public void ApplyNewMovement(float speed, float angle, float accelSpeed, float accelTurn, bool homing, Transform homingTarget,
        float homingAngleSpeed, bool wave, float waveSpeed, float waveRangeSize, bool pauseAndResume, float pauseTime,
        float resumeTime, UbhUtil.AXIS axisMove, GameObject targetTurn, bool isTurnTarget)
    {
        if (isTurnTarget && targetTurn != null)
        {
            angle = UbhUtil.GetAngleFromTwoPosition(transform, targetTurn.transform, axisMove);
        }
        m_speed = speed;
        m_angle = baseAngle = angle;
        m_accelerationSpeed = accelSpeed;
        m_accelerationTurn = accelTurn;
        m_homing = homing;
        m_homingTarget = homingTarget;
        m_homingAngleSpeed = homingAngleSpeed;
        m_wave = wave;
        m_waveSpeed = waveSpeed;
        m_waveRangeSize = waveRangeSize;
        m_pauseAndResume = pauseAndResume;
        m_pauseTime = pauseTime;
        m_resumeTime = resumeTime;
        m_axisMove = axisMove;
        transformBullet = transform;
        transform.rotation = Quaternion.Euler(0f, 0f, angle - 90f);
    }

    private void Update()
    {
        if (!shooting)
        {
            if (fromPool) UpdateMove();
            return;
        }
        time += Time.deltaTime;
        if (!m_pauseAndResume || time < m_pauseTime || time >= m_resumeTime)
        {
            UpdateMove();
        }
        if (time >= m_lifeTime)
        {
            UbhObjectPool.instance.ReleaseBullet(this);
        }
    }

    /// <summary>One frame of flight along m_angle (degrees; 0 is right, 90 up).</summary>
    public virtual void UpdateMove()
    {
        if (!shooting) return;
        float dt = Time.deltaTime;
        if (m_homing && m_homingTarget != null)
        {
            float target = UbhUtil.GetAngleFromTwoPosition(transform, m_homingTarget, m_axisMove);
            float delta = ((target - m_angle) % 360f + 540f) % 360f - 180f;
            m_angle += Mathf.Clamp(delta, -m_homingAngleSpeed * dt, m_homingAngleSpeed * dt);
        }
        else if (m_wave)
        {
            m_angle = baseAngle + m_waveRangeSize / 2f * Mathf.Sin(time * m_waveSpeed);
        }
        else
        {
            m_angle += m_accelerationTurn * dt;
        }
        m_speed += m_accelerationSpeed * dt;
        float rad = m_angle * Mathf.Deg2Rad;
        transform.position += new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0f) * m_speed * dt;
    }

    /// <summary>An enemy's bullet that reaches the ship hurts it and bursts.</summary>
    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (isEnemyBullet && other.CompareTag("Player"))
        {
            Singleton<GameController>.Instance.shipController.HP(atk, false, null);
            posExploision = transform.position;
            ShowExploision();
        }
    }

    /// <summary>The bullet bursts at posExploision and goes back to the pool.</summary>
    public virtual void ShowExploision()
    {
        UbhObjectPool.instance.ReleaseBullet(this);
    }

    protected virtual void OnDisable()
    {
        shooting = false;
    }

    // Damage as a share of the ship's max HP.
    /// <summary>The share of the ship's max HP a hit takes.</summary>
    public float percentDamageOfPlayer;
    /// <summary>Handed out by UbhObjectPool (whose bullets move each frame, shot or not).</summary>
    internal bool fromPool;

    public void SetDamage(float percent)
    {
        atk = percent * Singleton<GameController>.Instance.shipController.maxHp;
    }
}
