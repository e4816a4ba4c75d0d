using UnityEngine;

/// <summary>
/// An enemy of a wave: it flies its path and leaves the level's enemy list when it dies or,
/// having come on screen, leaves it.
/// </summary>
public class EnemyController : MonoBehaviour
{
    public float maxHp = 10;
    public float hp;
    /// <summary>The damage the ship takes when it flies into this enemy.</summary>
    public float atk = 50;
    public bool isDie;
    private bool isInScreen;

    public virtual void InitInfor(InfoWave infoWave)
    {
        isDie = false;
        isInScreen = false;
    }

    protected virtual void Update()
    {
        if (isDie) return;
        if (Helper.CheckPosInScreen(transform.position))
        {
            isInScreen = true;
        }
        else if (isInScreen)
        {
            Singleton<GameController>.Instance.RemoveEnemy(this, false);
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!isDie && other.CompareTag("Player"))
        {
            Singleton<GameController>.Instance.shipController.HP(atk);
        }
    }

    public void CollisionBomb(float damage)
    {
        if (isDie) return;
        hp -= damage;
        if (hp <= 0)
        {
            isDie = true;
            Singleton<GameController>.Instance.RemoveEnemy(this);
            Destroy(gameObject);
        }
    }
}
