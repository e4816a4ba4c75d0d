/// <summary>
/// Adds nothing to UbhBullet and only gives this bullet its own type.
/// </summary>
public class BulletGunSideTank : UbhBullet
{  
}
