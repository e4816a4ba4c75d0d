/*
 * Pooled scroller cell showing one chest reward: it looks up the gift sprite by reward type in the
 * lobby gift database, shows the quantity, and passes the item type to an optional info popup.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class ElementItemChest : EnhancedScrollerCellView
{
    public Image imgIcon;
    public Text txtQuanity;
    public GameObject gFX;
    public Button btnInfo;
    public ElementPopupInfo info;

    public void SetInfo(InfoElementChest data)
    {
        if (Singleton<UIMainMenuController>.Instance.dataLobby.giftDatabase.giftList.ContainsKey(data.typeReward))
        {
            imgIcon.sprite = Singleton<UIMainMenuController>.Instance.dataLobby.giftDatabase.giftList[data.typeReward].getGiftSprite;
        }
        else
        {
            // A reward type missing from the gift list is logged, and the icon is left empty
            // instead of throwing.
            UnityEngine.Debug.LogError(data.typeReward.ToString());
            imgIcon.sprite = null;
        }
        txtQuanity.text = "x" + data.quantity;

        // Runs after the sprite is set, so the image takes that sprite's size.
        imgIcon.SetNativeSize();
        if (info != null)
        {
            info.typeItem = Helper.GetTypeItem(data.typeReward);
        }
    }
}
