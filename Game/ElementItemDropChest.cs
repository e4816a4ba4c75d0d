/*
 * Shows one drop-chest reward, with its gift sprite by reward type, its drop rate and its
 * quantity, and forwards the item type to an optional info popup.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class ElementItemDropChest : MonoBehaviour
{
    public Image imgIcon;
    public Text txtDropRate;
    public Text txtQuantity;
    public GameObject gFX;
    public Button btnInfo;
    public ElementPopupInfo info;

    public void SetInfo(InfoElementChest data)
    {
        imgIcon.sprite = Singleton<UIMainMenuController>.Instance.dataLobby.giftDatabase.giftList[data.typeReward].getGiftSprite;
        // A percent of 12.5 displays as "12.5 %".
        txtDropRate.text = data.percent + " %";
        txtQuantity.text = "x" + data.quantity;
        imgIcon.SetNativeSize();
        if (info != null)
        {
            info.typeItem = Helper.GetTypeItem(data.typeReward);
        }
    }

}
