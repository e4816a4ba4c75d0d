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

    // Job 12 (enemies): the explosion effects, one prefab per TypeEffectExploision.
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
}
