using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's items: an enemy the ship brings down may drop one, and the items' effects on the
/// ship (HP back, a bigger volley, the magnet's pull and the power-up, each for a while).
/// </summary>
public class ItemController : MonoBehaviour
{
    public List<BaseItem> listItemPrefab = new List<BaseItem>();
    /// <summary>The chance, 0..1, that a downed enemy drops an item.</summary>
    public float percentDrop = 0.3f;
    public int maxAoe = 5;
    public float timeMagnet = 8f;
    public float speedMagnet = 8f;
    public float timePow = 8f;
    public bool isMagnet;

    private readonly List<BaseItem> listItem = new List<BaseItem>();
    private ShipController shipPow;

    public void DropItem(Vector3 position)
    {
        if (listItemPrefab.Count == 0 || Random.value >= percentDrop) return;
        BaseItem item = Instantiate(listItemPrefab[Random.Range(0, listItemPrefab.Count)], position, Quaternion.identity);
        item.gameObject.SetActive(true);
        listItem.Add(item);
    }

    public void DestroyItem(BaseItem item)
    {
        listItem.Remove(item);
        Destroy(item.gameObject);
    }

    public void ActiveHealthItem(ShipController ship, float bonusHp)
    {
        ship.currentHp = Mathf.Min(ship.currentHp + bonusHp, ship.maxHp);
        ship.UpdateUIHp();
    }

    public void ActiveLevelPlusItem(ShipController ship)
    {
        ship.aoe = Mathf.Min(ship.aoe + 1, maxAoe);
        ship.SetAoe(ship.aoe);
    }

    public void ActiveMagnetItem(ShipController ship)
    {
        isMagnet = true;
        CancelInvoke("EndMagnet");
        Invoke("EndMagnet", timeMagnet);
    }

    private void EndMagnet()
    {
        isMagnet = false;
    }

    public void ActivePowItem(ShipController ship)
    {
        shipPow = ship;
        ship.parameterShip.isPow = true;
        ship.ActiveWing(true);
        CancelInvoke("EndPow");
        Invoke("EndPow", timePow);
    }

    private void EndPow()
    {
        shipPow.parameterShip.isPow = false;
        shipPow.ActiveWing(false);
    }

    // The device box item:
    /// <summary>The box that flies from a picked-up device box to the top panel, by box type.</summary>
    public List<DestroyTextItem> listBoxDevicePrefab = new List<DestroyTextItem>();
    /// <summary>The device boxes the ship holds in this level.</summary>
    public int boxDevice;

    public DestroyTextItem SqawnBoxDevice(int type, Vector3 position)
    {
        DestroyTextItem box = Instantiate(listBoxDevicePrefab[type], position, Quaternion.identity);
        box.gameObject.SetActive(true);
        return box;
    }

    public void SetBoxDevice(int number)
    {
        boxDevice = number;
    }

    public void DestroyTextItem(DestroyTextItem item)
    {
        Destroy(item.gameObject);
    }
}
