using UnityEngine;

/// <summary>
/// The shop's premium pack entry, with a light shown over it while the shop is open.
/// </summary>
public class ElementPurchasePremium : ElementShopPurchase
{
    [SerializeField]
    private GameObject objLight;

    public void SetLayout()
    {
        SetInfo(id);
        ActiveObjLight(true);
    }

    public void ActiveObjLight(bool isActive)
    {
        objLight.SetActive(isActive);
    }
}
