/*
 * Shows one SE in the PvP lobby, where it counts as unlocked by a level above zero or by owning at
 * least maxCoupon coupons. SetInfo fills the owned and "/max" coupon labels and toggles the hint
 * objects before SetStateImageShip picks the sprites.
 */
using UnityEngine;

public class ElementSEPVP : ElementAEPVP
{
    #region SET INFO
    public override void SetInfo(int idShip)
    {
        id = idShip;

        int levelShip = Singleton<PlayerDataManager>.Instance.GetCurrentLevelSE(idShip);
        isUnlock = levelShip > 0 ? true : false;
        numberCouponOwned = Singleton<PlayerDataManager>.Instance.GetNumberCouponOwendSEPvP(idShip);
        
        txtOwned.text = numberCouponOwned.ToString();        
        txtDisable.text = string.Format("/{0}", Singleton<GameManager>.Instance.listSEData.listSEData[idShip].maxCoupon);        
        txtEnable.text = txtDisable.text;

        // Example: level 0, maxCoupon 5, 3 coupons owned: the disabled text hides, the coupon
        // counter stays and the ship shows its enabled sprite; at 5 coupons the SE is treated as
        // unlocked and the counter hides.
        if(!isUnlock)
        {
            if(numberCouponOwned >= 1)
            {
                objTextDisable.SetActive(false);
            }

            if (numberCouponOwned >= Singleton<GameManager>.Instance.listSEData.listSEData[idShip].maxCoupon)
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
        imgShip.sprite = (numberCouponOwned > 0 || isUnlock) ? Singleton<UIMainMenuController>.Instance.dataLobby.dataUISELobby.imgEnableSE[id]
            : Singleton<UIMainMenuController>.Instance.dataLobby.dataUISELobby.imgDisableSE[id];

        // The greyed rarity frame appears only when the SE is locked and no coupons are owned.
        if(numberCouponOwned == 0 && !isUnlock)
        {
            imgRare.sprite = Singleton<GameManager>.Instance.dataUI.sprRareDisableShip;
        }
        else
        {
            int rare = (int)Singleton<GameManager>.Instance.profileUser.GetCurrentRareSE(id);
            imgRare.sprite = Singleton<GameManager>.Instance.dataUI.sprRareEnableShip[rare];
        }
            
        imgRare.SetNativeSize();        
        imgShip.SetNativeSize();
    }
    #endregion
}
