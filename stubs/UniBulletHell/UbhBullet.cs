// Stand-in for Uni Bullet Hell (UbhBullet): a bullet flying at its angle and speed, back in the
// pool when it has flown past the screen (after m_lifeTime seconds).
using UnityEngine;

public class UbhBullet : MonoBehaviour
{
    public float m_lifeTime = 2f;

    private Vector3 velocity;
    private float time;

    public void Shot(float speed, float angle)
    {
        var rad = angle * Mathf.Deg2Rad;
        velocity = new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0f) * speed;
        time = 0f;
    }

    private void Update()
    {
        transform.position += velocity * Time.deltaTime;
        time += Time.deltaTime;
        if (time >= m_lifeTime)
        {
            UbhObjectPool.instance.ReleaseBullet(this);
        }
    }

    protected virtual void OnDisable()
    {
        velocity = Vector3.zero;
    }
}
