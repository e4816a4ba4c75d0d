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

    /// <summary>The explosion effects by type; each shows for timeFX seconds.</summary>
    public GameObject[] listFXExploision;
    public float timeFX = 0.5f;

    public void SpawnFXExloision(Vector3 position, SkyForce.TypeEffectExploision type)
    {
        GameObject fx = Instantiate(listFXExploision[(int)type], position, Quaternion.identity);
        fx.SetActive(true);
        Destroy(fx, timeFX);
    }
}
