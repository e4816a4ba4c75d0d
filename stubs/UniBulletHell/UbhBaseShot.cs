// Stand-in for Uni Bullet Hell (UbhBaseShot): a shot pattern that fires m_bulletNum bullets from
// its prefab when Shot is called. Only what the lobby showcases call.
using UnityEngine;

public abstract class UbhBaseShot : MonoBehaviour
{
    public GameObject m_bulletPrefab;
    public int m_bulletNum = 1;
    public float m_bulletSpeed = 10f;

    protected Object owner;
    protected bool isLobby;

    public void Init(Object character, bool lobby)
    {
        owner = character;
        isLobby = lobby;
    }

    public abstract void Shot();

    protected void ShotBullet(Vector3 position, float angle)
    {
        var bullet = Instantiate(m_bulletPrefab, position, Quaternion.identity);
        bullet.SetActive(true);
        var move = bullet.GetComponent<UbhBullet>() ?? bullet.AddComponent<UbhBullet>();
        move.Shot(m_bulletSpeed, angle);
    }
}
