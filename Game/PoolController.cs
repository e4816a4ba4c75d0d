using System.Collections.Generic;
using SkyForce;
using UnityEngine;

/// <summary>
/// The level's spawned objects.
/// </summary>
public class PoolController : MonoBehaviour
{
    /// <summary>Removes every enemy still in the level.</summary>
    public void DestroyOldEnemy()
    {
        var listEnemy = Singleton<GameController>.Instance.listEnemy;
        for (int i = 0; i < listEnemy.Count; i++)
        {
            Destroy(listEnemy[i].gameObject);
        }
        listEnemy.Clear();
    }

    // The explosion effects, one prefab per TypeEffectExploision.
    public List<GameObject> listFxExploision = new List<GameObject>();
    public float timeFxExploision = 1f;

    /// <summary>Plays an explosion effect at the position; it is gone when it has played.</summary>
    public GameObject SpawnFXExloision(Vector3 position, TypeEffectExploision type)
    {
        GameObject fx = Instantiate(listFxExploision[(int)type], position, Quaternion.identity);
        fx.SetActive(true);
        Destroy(fx, timeFxExploision);
        return fx;
    }

    private readonly List<RocketWarningZ9> listRocketWarning = new List<RocketWarningZ9>();

    /// <summary>A rocket warning from the pool (a new one if none is free), at the position.</summary>
    public RocketWarningZ9 GetPoolRocketWarning(Vector3 position, RocketWarningZ9 prefab)
    {
        RocketWarningZ9 rocket = listRocketWarning.Find(r => r != null && !r.gameObject.activeSelf);
        if (rocket == null)
        {
            rocket = Instantiate(prefab);
            listRocketWarning.Add(rocket);
        }
        rocket.transform.position = position;
        rocket.gameObject.SetActive(true);
        return rocket;
    }

    /// <summary>The rocket warning goes back to the pool.</summary>
    public void DestroyRocketWarning(RocketWarningZ9 rocket)
    {
        rocket.gameObject.SetActive(false);
    }

    /// <summary>The wreck of a battleship of the type, at its place and angle.</summary>
    public BattleBreakeMove SpawnBattleBreak(TypeBattleBreak type, Vector3 position, Vector3 eulerAngles)
    {
        BattleBreakeMove battleBreak = Instantiate(listBattleBreak[(int)type], position, Quaternion.Euler(eulerAngles));
        battleBreak.gameObject.SetActive(true);
        return battleBreak;
    }

    public List<BattleBreakeMove> listBattleBreak = new List<BattleBreakeMove>();

    // The enemies spawned on demand, one prefab per TypeEnemy.
    public List<EnemyController> listEnemyPrefab = new List<EnemyController>();

    /// <summary>A new enemy of the type at the position, shown.</summary>
    public EnemyController SpawnEnemy(TypeEnemy type, Vector3 position)
    {
        EnemyController enemy = Instantiate(listEnemyPrefab[(int)type], position, Quaternion.identity);
        enemy.gameObject.SetActive(true);
        return enemy;
    }

    // The tank's cluster bullets and the random bullets they split into.
    private readonly List<BulletMoveRandom> listBulletMoveRandom = new List<BulletMoveRandom>();
    private readonly List<BulletMoveTarget> listBulletMoveTarget = new List<BulletMoveTarget>();

    public BulletMoveRandom GetPoolBulletMoveRandomZ9(Vector3 position, BulletMoveRandom prefab)
    {
        return GetPool(listBulletMoveRandom, position, prefab);
    }

    public void DestroyBulletMoveRandomZ9(BulletMoveRandom bullet)
    {
        bullet.gameObject.SetActive(false);
    }

    public BulletMoveTarget GetPoolBulletMoveTargetZ9(Vector3 position, BulletMoveTarget prefab)
    {
        return GetPool(listBulletMoveTarget, position, prefab);
    }

    public void DestroyBulletMoveTargetZ9(BulletMoveTarget bullet)
    {
        bullet.gameObject.SetActive(false);
    }

    /// <summary>A free object of the pool (a new one if none is free), at the position.</summary>
    private T GetPool<T>(List<T> pool, Vector3 position, T prefab) where T : Component
    {
        T obj = pool.Find(b => b != null && !b.gameObject.activeSelf);
        if (obj == null)
        {
            obj = Instantiate(prefab);
            pool.Add(obj);
        }
        obj.transform.position = position;
        obj.gameObject.SetActive(true);
        return obj;
    }

    // The mini bosses' small gun bullets, from the bullet pool.
    public BulletGunSmallMiniBossG1 prefabBulletG1;

    public BulletGunSmallMiniBossG1 GetPoolBulletG1(Vector3 position)
    {
        return (BulletGunSmallMiniBossG1)UbhObjectPool.instance.GetBullet(prefabBulletG1.gameObject, position, Quaternion.identity);
    }

    // The bomb skill's bombs
    public ElementBomb elementBombPrefab;

    public ElementBomb SpawnElementBomb(Vector3 position)
    {
        ElementBomb bomb = Instantiate(elementBombPrefab, position, Quaternion.identity);
        bomb.gameObject.SetActive(true);
        return bomb;
    }

    public void DestroyElementBomb(ElementBomb bomb)
    {
        Destroy(bomb.gameObject);
    }
}
