using UnityEngine;

/// <summary>
/// The shop's VIP row: shown on each shop open, and after a paid purchase the VIP level is worked
/// out again from the diamonds bought and EventUpdateVIP is raised.
/// </summary>
public class DetailVipController : MonoBehaviour
{
    [SerializeField]
    private ElementVip elementVip;

    public void Init()
    {
        elementVip.SetLayout();
        EventManager.Instance.AddListener<EventPurchaseDiamondSuccess>(OnPurchaseSuccess);
    }

    private void OnDestroy()
    {
        EventManager.Instance.RemoveListener<EventPurchaseDiamondSuccess>(OnPurchaseSuccess);
    }

    private void OnPurchaseSuccess(EventPurchaseDiamondSuccess data)
    {
        if (!data.isSucess)
        {
            return;
        }
        elementVip.SetupVip();
        elementVip.SetLayout();
        EventManager.Instance.Raise(new EventUpdateVIP());
    }
}
