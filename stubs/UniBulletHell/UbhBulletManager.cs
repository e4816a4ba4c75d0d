// Stand-in for Uni Bullet Hell (UbhBulletManager): clears the screen of flying bullets.
using UnityEngine;

public class UbhBulletManager : UbhSingletonMonoBehavior<UbhBulletManager>
{
    /// <summary>Every bullet now flying goes back to the pool.</summary>
    public void RemoveAllBulletAppear()
    {
        foreach (UbhBullet bullet in FindObjectsOfType<UbhBullet>())
        {
            UbhObjectPool.instance.ReleaseBullet(bullet);
        }
    }
}
