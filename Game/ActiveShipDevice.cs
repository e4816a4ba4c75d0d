using UnityEngine;

/// <summary>
/// One ship preview of the hangar: shown, it sets its ship up and fires every frame; hidden, its
/// bullets go.
/// </summary>
public class ActiveShipDevice : MonoBehaviour
{
    public ShipLobby shipLobby;

    public void SetLayer(int sortingOrder)
    {
        foreach (var r in GetComponentsInChildren<Renderer>(true))
        {
            r.sortingOrder = sortingOrder;
        }
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
        if (isActive)
        {
            shipLobby.InitInfor();
        }
        else
        {
            shipLobby.RemoveBullet();
        }
    }

    private void Update()
    {
        shipLobby.Shoot();
    }
}
