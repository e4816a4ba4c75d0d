using UnityEngine;

/// <summary>
/// Enemy bullet whose attack is copied from the enemy that fired it.
/// </summary>
public class BulletFan : UbhBullet
{
    public EnemyController enemy { get; set; }

    public override void Init(Object character)
    {
        base.Init(character);
        isEnemyBullet = true;
        // The cast throws if the owner is not a EnemyController.
        enemy = (EnemyController)character;
        atk = enemy.atk;
    }
}
