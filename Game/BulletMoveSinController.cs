using UnityEngine;

/// <summary>
/// A gun firing bullets that weave along a sine wave the way the gun points: each bullet hurts the
/// ship by a percent of its max HP.
/// </summary>
public class BulletMoveSinController : MonoBehaviour
{
    public GameObject prefabBullet;
    public float waveSpeed = 8f;
    public float waveRangeSize = 40f;

    private float speed;
    private float damage;
    private bool isEnemy;

    /// <summary>damagePercent is a percent (10 is a tenth of the ship's max HP).</summary>
    public void Init(float speed, float damagePercent, bool isEnemy)
    {
        this.speed = speed;
        this.isEnemy = isEnemy;
        damage = damagePercent / 100f * Singleton<GameController>.Instance.shipController.maxHp;
    }

    public void Shoot()
    {
        UbhBullet bullet = UbhObjectPool.instance.GetBullet(prefabBullet, transform.position, Quaternion.identity);
        bullet.Init(null);
        bullet.isEnemyBullet = isEnemy;
        bullet.atk = damage;
        float angle = transform.eulerAngles.z - 90f;
        bullet.Shot(speed, angle, 0f, 0f, false, null, 0f, true, waveSpeed, waveRangeSize, false, 0f, 0f, UbhUtil.AXIS.X_AND_Y);
    }
}
