/*
 * Shows one satellite in the PvP lobby. It counts as unlocked by a satellite level above zero or
 * by owning at least its maxCoupon coupons. SetInfo fills the coupon labels and hides the hints
 * that no longer apply. SetStateImageShip then picks the satellite sprites and rarity frame.
 */
using UnityEngine;

public class ElementSatellitePvP : ElementAEPVP
{
    #region SET INFO
    public override void SetInfo(int idShip)
    {
        id = idShip;

        int levelSatellite = Singleton<PlayerDataManager>.Instance.GetCurrentLevelSatellite(idShip);
        isUnlock = levelSatellite > 0 ? true : false;
        numberCouponOwned = Singleton<PlayerDataManager>.Instance.GetNumberCouponOwendSatellitePvP(idShip);

        txtOwned.text = numberCouponOwned.ToString();
        txtDisable.text = string.Format("/{0}", Singleton<GameManager>.Instance.satelliteData.listDataSatellite[idShip].maxCoupon);
        txtEnable.text = txtDisable.text;

        // A locked satellite with some coupons keeps its coupon counter and only loses the
        // disabled text; reaching maxCoupon also unlocks it for display.
        if(!isUnlock)
        {
            if(numberCouponOwned >= 1)
            {
                objTextDisable.SetActive(false);
            }

            if (numberCouponOwned >= Singleton<GameManager>.Instance.satelliteData.listDataSatellite[idShip].maxCoupon)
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
        // Owning even one coupon already shows the enabled sprite, so partial progress is visible
        // before the unlock.
        imgShip.sprite = (numberCouponOwned > 0 || isUnlock) ? Singleton<UIMainMenuController>.Instance.dataLobby.dataUISatelliteLobbyConfig.imgEnableSatellite[id]
            : Singleton<UIMainMenuController>.Instance.dataLobby.dataUISatelliteLobbyConfig.imgDisableSatellite[id];

        if (numberCouponOwned == 0 && !isUnlock)
        {
            imgRare.sprite = Singleton<GameManager>.Instance.dataUI.sprRareDisableShip;
        }
        else
        {
            // The current rarity is used as the index into the enabled rarity frames.
            int rare = Singleton<GameManager>.Instance.profileUser.GetCurrentRareSatellite(id);
            imgRare.sprite = Singleton<GameManager>.Instance.dataUI.sprRareEnableShip[rare];
        }

        imgRare.SetNativeSize();
        imgShip.SetNativeSize();
    }
    #endregion
}
