// Stand-in for Uni Bullet Hell (UbhBaseShot): a shot pattern that fires m_bulletNum bullets from
// its prefab (taken from UbhObjectPool) when Shot is called; a shot still firing is not restarted.
using UnityEngine;

public abstract class UbhBaseShot : MonoBehaviour
{
    public GameObject m_bulletPrefab;
    public int m_bulletNum = 1;
    public float m_bulletSpeed = 10f;
    public float m_betweenDelay = 0.1f;

    protected Object owner;
    protected bool isLobby;
    protected bool shooting;

    public void Init(Object character, bool lobby)
    {
        owner = character;
        isLobby = lobby;
    }

    public abstract void Shot();

    protected void ShotBullet(Vector3 position, float angle)
    {
        UbhObjectPool.instance.GetBullet(m_bulletPrefab, position, Quaternion.identity).Shot(m_bulletSpeed, angle);
    }
}
