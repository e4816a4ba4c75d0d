// Stand-in for Uni Bullet Hell (UbhObjectPool): bullets by prefab, kept inactive under the pool and
// handed out again instead of made anew.
using System.Collections.Generic;
using UnityEngine;

public class UbhObjectPool : UbhSingletonMonoBehavior<UbhObjectPool>
{
    private readonly Dictionary<GameObject, List<UbhBullet>> pools = new Dictionary<GameObject, List<UbhBullet>>();

    /// <summary>Makes count bullets of the prefab ready in the pool.</summary>
    public void CreatePool(GameObject goPrefab, int count)
    {
        for (int i = 0; i < count; i++)
        {
            UbhBullet bullet = Make(goPrefab);
            bullet.gameObject.SetActive(false);
        }
    }

    /// <summary>An inactive bullet of the prefab from the pool (a new one if none is free), placed and shown.</summary>
    public UbhBullet GetBullet(GameObject goPrefab, Vector3 position, Quaternion rotation, bool forceInstantiate = false)
    {
        UbhBullet bullet = null;
        if (!forceInstantiate && pools.TryGetValue(goPrefab, out var list))
        {
            list.RemoveAll(b => b == null);
            bullet = list.Find(b => !b.gameObject.activeSelf);
        }
        if (bullet == null)
        {
            bullet = Make(goPrefab);
        }
        bullet.fromPool = true;
        bullet.transform.position = position;
        bullet.transform.rotation = rotation;
        bullet.gameObject.SetActive(true);
        return bullet;
    }

    /// <summary>Puts a bullet back: it stops and waits inactive for its next shot (destroyed instead
    /// when destroy is set).</summary>
    public void ReleaseBullet(UbhBullet bullet, bool destroy = false)
    {
        bullet.gameObject.SetActive(false);
        if (destroy) Destroy(bullet.gameObject);
    }

    private UbhBullet Make(GameObject goPrefab)
    {
        GameObject go = Instantiate(goPrefab, transform);
        UbhBullet bullet = go.GetComponent<UbhBullet>();
        if (!pools.ContainsKey(goPrefab))
        {
            pools[goPrefab] = new List<UbhBullet>();
        }
        pools[goPrefab].Add(bullet);
        return bullet;
    }
}
