using UnityEngine;

/// <summary>
/// A ship's gun: set up once for its owner (in the hangar or in play), then fired.
/// </summary>
public abstract class BaseBulletController : MonoBehaviour
{
    public abstract void InitBullet(Object character, bool isLobby = false);

    public abstract void Shoot();

    public abstract void Shoot(int index);
}
