/*
 * Non-pooled view of one chest reward that shows its gift sprite and quantity and can hide its
 * content object; the gift list indexer here needs every reward type to be present.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class ElementItemChestView : MonoBehaviour
{
    public Image imgIcon;
    public Text txtQuanity;
    public GameObject gFX;
    public Button btnInfo;
    public GameObject content;

    public void SetInfo(InfoElementChest data)
    {
        imgIcon.sprite = Singleton<UIMainMenuController>.Instance.dataLobby.giftDatabase.giftList[data.typeReward].getGiftSprite;
        txtQuanity.text = "x" + data.quantity;
        imgIcon.SetNativeSize();
    }

    public void Active(bool isActive)
    {
        content.SetActive(isActive);
    }

}
