/*
 * PvP lobby entry for one AE that adds coupons to the level check: it shows the owned coupon count
 * and a "/max" label, and a locked AE with at least maxCoupon coupons is displayed as unlocked.
 * Owning any coupon already switches the ship and rarity images to their enabled forms, even while
 * still locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElementAEPVP : ElementShip
{
    public GameObject objTextDisable;

    public GameObject objTextCoupon;

    public Text txtDisable;

    public Text txtEnable;

    public Text txtOwned;

    /// <summary>
    /// Kept by SetInfo so that SetStateImageShip can test the coupon count.
    /// </summary>
    protected int numberCouponOwned;

    [SerializeField]
    private Button btn;

    public override void SetInfo(int idShip)
    {
        id = idShip;
        var levelAEData = Singleton<PlayerDataManager>.Instance.GetCurrentLevelAE(idShip);
        isUnlock = levelAEData > 0 ? true : false;
        numberCouponOwned = Singleton<PlayerDataManager>.Instance.GetNumberCouponOwendAEPvP(idShip);
        txtOwned.text = numberCouponOwned.ToString();
        txtDisable.text = string.Format("/{0}", Singleton<GameManager>.Instance.listAEData.aeData[idShip].maxCoupon);
        txtEnable.text = txtDisable.text;

        // Example with maxCoupon 5: owning 2 hides the disable text but leaves isUnlock false;
        // owning 5 also sets isUnlock true and hides the coupon text. The flag changes only this
        // entry's display, not the player's level data.
        if(!isUnlock)
        {
            if (numberCouponOwned >= 1)
            {
                objTextDisable.SetActive(false);
            }

            if (numberCouponOwned >= Singleton<GameManager>.Instance.listAEData.aeData[idShip].maxCoupon)
            {
                isUnlock = true;
                objTextCoupon.SetActive(false);
            }
        }
        else
        {
            objTextCoupon.SetActive(false);
        }

        SetStateImageShip(isUnlock, id);
    }

    protected override void SetStateImageShip(bool isUnlock, int id)
    {
        // Enabled art is chosen when any coupon is owned, and the rarity branch below uses the
        // same test so both images agree.
        imgShip.sprite = (numberCouponOwned > 0 || isUnlock) ?
            Singleton<UIMainMenuController>.Instance.dataLobby.dataUIAELobby.imgEnableAE[id]
            : Singleton<UIMainMenuController>.Instance.dataLobby.dataUIAELobby.imgDisableAE[id];
        if (numberCouponOwned == 0 && !isUnlock)
        {
            imgRare.sprite = Singleton<GameManager>.Instance.dataUI.sprRareDisableShip;
        }
        else
        {
            var rare = Singleton<GameManager>.Instance.profileUser.GetCurrentRareAE(id);
            imgRare.sprite = Singleton<GameManager>.Instance.dataUI.sprRareEnableShip[rare];
        }

        imgRare.SetNativeSize();
        imgShip.SetNativeSize();
    }


    public override void  SetBtnSelect(bool isAELeft)
    {
        base.SetBtnSelect(isAELeft);
        btn.interactable = isAELeft;
    }
}
