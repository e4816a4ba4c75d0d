using UnityEngine;

/// <summary>
/// An enemy's bullet: it flies as its shot sends it, and a bullet that reaches the ship hurts it and
/// goes back to the pool.
/// </summary>
public class EnemyBullet : UbhBullet
{
    public float atk = 10;

    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Singleton<GameController>.Instance.shipController.HP(atk, false, null);
            UbhObjectPool.instance.ReleaseBullet(this);
        }
    }
}
