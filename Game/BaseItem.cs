using UnityEngine;

/// <summary>
/// An item an enemy drops: it falls down the screen (the magnet pulls it to the ship instead) and
/// the ship picks it up by touching it; each item's effect is its subclass's ActiveItem.
/// </summary>
public class BaseItem : MonoBehaviour
{
    public int type;
    public float speed = 1.5f;

    private void Update()
    {
        ItemController itemController = Singleton<GameController>.Instance.itemController;
        ShipController ship = Singleton<GameController>.Instance.shipController;
        if (itemController.isMagnet && !ship.isDie)
        {
            transform.position = Vector3.MoveTowards(transform.position, ship.transform.position, itemController.speedMagnet * Time.deltaTime);
            return;
        }
        transform.position += Vector3.down * speed * Time.deltaTime;
        if (transform.position.y < Singleton<GameManager>.Instance.tranSideBottom.position.y - 1)
        {
            itemController.DestroyItem(this);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            ActiveItem(other.GetComponent<ShipController>());
        }
    }

    /// <summary>The pickup is gone once taken.</summary>
    public virtual void ActiveItem(ShipController ship)
    {
        Singleton<GameController>.Instance.itemController.DestroyItem(this);
    }
}
