using UnityEngine;

/// <summary>
/// An enemy's bullet: it flies as its shot sends it, and a bullet that reaches the ship hurts it and
/// goes back to the pool.
/// </summary>
public class EnemyBullet : UbhBullet
{
    public override void Init(Object character)
    {
        base.Init(character);
        isEnemyBullet = true;
    }
}
