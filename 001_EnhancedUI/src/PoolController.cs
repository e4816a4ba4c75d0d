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
}
