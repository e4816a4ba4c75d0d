// Stand-in for the FORGE3D beam effect (F3DBeam): a beam straight up from its object, as wide as
// beamWidth, hitting the nearest enemy in its path. While on, each UpdateLaser burns that enemy
// for damagePerSecond times the ship's damage per second (doubled while powered up).
using UnityEngine;

public class F3DBeam : MonoBehaviour
{
    public float beamWidth = 0.5f;
    public float damagePerSecond = 4f;
    private bool isPow;

    public void SetPow(bool pow)
    {
        isPow = pow;
    }

    public void UpdateLaser()
    {
        EnemyController target = null;
        foreach (EnemyController enemy in Singleton<GameController>.Instance.listEnemy)
        {
            Vector3 pos = enemy.transform.position;
            if (!enemy.isDie && pos.y > transform.position.y && Mathf.Abs(pos.x - transform.position.x) <= beamWidth
                && (target == null || pos.y < target.transform.position.y))
            {
                target = enemy;
            }
        }
        if (target != null)
        {
            target.CollisionBomb(Singleton<GameController>.Instance.shipController.Damage * damagePerSecond * (isPow ? 2 : 1) * Time.deltaTime);
        }
    }
}
