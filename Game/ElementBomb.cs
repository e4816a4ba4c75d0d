using UnityEngine;

/// <summary>
/// One bomb of the bomb skill: after its delay it rises from below the screen to its first target,
/// then sweeps up the screen; enemies it touches take its damage and the enemies' bullets it
/// touches are gone.
/// </summary>
public class ElementBomb : MonoBehaviour
{
    public float damage = 50f;
    public float speed = 8f;

    private float timeDelay;
    private bool isReachP1;

    public void Init()
    {
        isReachP1 = false;
        timeDelay = 0;
    }

    public void SetTimeDelay(float time)
    {
        timeDelay = time;
    }

    public void UpdateBomb(Vector3 posTargetP1)
    {
        if (timeDelay > 0)
        {
            timeDelay -= Time.deltaTime;
            return;
        }
        if (!isReachP1)
        {
            transform.position = Vector3.MoveTowards(transform.position, posTargetP1, speed * Time.deltaTime);
            isReachP1 = transform.position == posTargetP1;
            return;
        }
        transform.position += Vector3.up * speed * Time.deltaTime;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        EnemyController enemy = other.GetComponent<EnemyController>();
        if (enemy != null)
        {
            enemy.CollisionBomb(damage);
        }
        else if (other.GetComponent<UbhBullet>() != null && other.GetComponent<ShipBullet>() == null)
        {
            Destroy(other.gameObject);
        }
    }
}
