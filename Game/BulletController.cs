using UnityEngine;

/// <summary>
/// A gun of one shot pattern; bullet.m_bulletNum is the bullets of a volley.
/// </summary>
public class BulletController : BaseBulletController
{
    public UbhBaseShot bullet;

    public override void InitBullet(Object character, bool isLobby = false)
    {
        bullet.Init(character, isLobby);
    }

    public override void Shoot()
    {
        bullet.Shot();
    }

    public override void Shoot(int index)
    {
        bullet.Shot();
    }
}
