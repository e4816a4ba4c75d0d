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

    // Job 11 (the player's ship): the bomb skill's bombs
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
