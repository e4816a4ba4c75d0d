using UnityEngine;

/// <summary>
/// A bullet of the player's ship: an enemy it touches takes the ship's damage (and may
/// drop an item if brought down) and the bullet is gone.
/// </summary>
public class ShipBullet : MonoBehaviour
{
    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        EnemyController enemy = other.GetComponent<EnemyController>();
        if (enemy != null && !enemy.isDie)
        {
            enemy.CollisionBomb(Singleton<GameController>.Instance.shipController.Damage);
            if (enemy.isDie)
            {
                Singleton<GameController>.Instance.itemController.DropItem(enemy.transform.position);
                Singleton<GameController>.Instance.shipController.ActionSkillEnemy();
            }
            Destroy(gameObject);
        }
    }
}
