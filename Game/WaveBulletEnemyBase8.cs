/// <summary>
/// An enemy's wave of bullets in lines of ways (a fan), fired as the Nway shot it is.
/// </summary>
public class WaveBulletEnemyBase8 : UbhNwayShot
{
}
