// Stand-in for Uni Bullet Hell (UbhBaseShot): a shot pattern that fires m_bulletNum bullets from
// its prefab (taken from UbhObjectPool) when Shot is called; a shot still firing is not restarted.
using UnityEngine;

public abstract class UbhBaseShot : MonoBehaviour
{
    public GameObject m_bulletPrefab;
    public int m_bulletNum = 1;
    public float m_bulletSpeed = 10f;
    public float m_betweenDelay = 0.1f;
    public float m_accelerationSpeed;
    public float m_accelerationTurn;
    public bool m_usePauseAndResume;
    public float m_pauseTime;
    public float m_resumeTime;
    public UbhShotCtrl shotCtrl;

    protected Object owner;
    /// <summary>The shot's owner, as the game's shots name it.</summary>
    protected Object character { get { return owner; } }
    protected bool isLobby;
    protected bool m_shooting;
    /// <summary>Whether the shot fires in the hangar, under the name the Swallow's wave reads.</summary>
    protected bool isLooby { get { return isLobby; } }

    public virtual void Init(Object character, bool isLobby = false)
    {
        owner = character;
        this.isLobby = isLobby;
    }

    public abstract void Shot();

    /// <summary>A bullet of the prefab from the pool, set up for the shot's owner.</summary>
    protected UbhBullet GetBullet(Vector3 position, Quaternion rotation, bool forceInstantiate = false)
    {
        UbhBullet bullet = UbhObjectPool.instance.GetBullet(m_bulletPrefab, position, rotation, forceInstantiate);
        bullet.Init(owner);
        return bullet;
    }

    protected void ShotBullet(UbhBullet bullet, float speed, float angle)
    {
        bullet.Shot(speed, angle, m_accelerationSpeed, m_accelerationTurn, false, null, 0f, false, 0f, 0f,
            m_usePauseAndResume, m_pauseTime, m_resumeTime, shotCtrl != null ? shotCtrl.m_axisMove : UbhUtil.AXIS.X_AND_Y);
    }

    protected void ShotBullet(Vector3 position, float angle)
    {
        ShotBullet(GetBullet(position, Quaternion.identity), m_bulletSpeed, angle);
    }

    /// <summary>The bullet goes back to the pool at the end of its life time (the bullet counts it itself).</summary>
    protected void AutoReleaseBullet(UbhBullet bullet)
    {
    }

    /// <summary>A bullet of the volley is out.</summary>
    protected void FiredShot()
    {
    }

    /// <summary>The volley is over: the shot can be fired again.</summary>
    protected void FinishedShot()
    {
        m_shooting = false;
    }
}
