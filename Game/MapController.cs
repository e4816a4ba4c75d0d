using SkyForce;
using UnityEngine;

/// <summary>
/// The level's map: the background scrolling down, the cloud cover of the endless level change.
/// </summary>
public class MapController : MonoBehaviour
{
    public TypeMap typeMap;
    public Transform background;
    public float speed = 1f;
    public bool isStopBG;
    public MoveBgStartGame moveBgStart;
    public GameObject cloundStart;

    public bool isZoneCloud()
    {
        return typeMap == TypeMap.Cloud;
    }

    public void UpdateMap()
    {
        if (isStopBG)
        {
            return;
        }
        background.Translate(Vector3.down * speed * Time.deltaTime);
    }

    /// <summary>The clouds the ship flies through into the next level.</summary>
    public void InstanceCloundStart()
    {
        Instantiate(cloundStart, Singleton<GameManager>.Instance.tranSideTop.position, Quaternion.identity).SetActive(true);
    }

    // The background held still by a boss until it lets it run again.
    public bool isStopRunBGByBoss;
}
