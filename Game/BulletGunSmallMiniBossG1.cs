using UnityEngine;

/// <summary>
/// A mini boss's small gun bullet, X or C shaped: it flies straight at its speed, hurts the ship by
/// its damage percent of the ship's max HP and goes back to the pool when it hits or leaves the screen.
/// </summary>
public class BulletGunSmallMiniBossG1 : EnemyBullet
{
    public enum TypeBullet { X, C }

    public TypeBullet typeBullet;
    private Vector2 direction;
    private float speedMove;

    public void Init(Vector2 direction, bool isEnemy, float speed, TypeBullet type, int index = 0)
    {
        base.Init(null);
        isEnemyBullet = isEnemy;
        this.direction = direction.normalized;
        speedMove = speed;
        typeBullet = type;
        shooting = false;
    }

    /// <summary>The damage, as a part of the ship's max HP (0.1 is a tenth).</summary>
    public void SetUpInfo(float damagePercent)
    {
        atk = damagePercent * Singleton<GameController>.Instance.shipController.maxHp;
    }

    private void LateUpdate()
    {
        if (!Singleton<GameController>.Instance.isActionIngame) return;
        transform.position += (Vector3)(direction * speedMove * Time.deltaTime);
        if (!Helper.CheckPosInScreen(transform.position)) UbhObjectPool.instance.ReleaseBullet(this);
    }
}
