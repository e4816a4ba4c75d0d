/*
 * Shows one SE in a lobby list: SetInfo treats any player level above zero as unlocked, then
 * SetStateImageShip picks the ship sprite and rarity frame to match.
 */
using UnityEngine;

public class ElementSE : ElementShip
{
    #region SET INFO
    public override void SetInfo(int idShip)
    {
        id = idShip;

        int levelShip = Singleton<PlayerDataManager>.Instance.GetCurrentLevelSE(idShip);
        // Level 0 means the SE is not owned.
        isUnlock = levelShip > 0 ? true : false;

        SetStateImageShip(isUnlock, id);
    }

    protected override void SetStateImageShip(bool isUnlock, int id)
    {
        imgShip.sprite = isUnlock ? Singleton<UIMainMenuController>.Instance.dataLobby.dataUISELobby.imgEnableSE[id]
            : Singleton<UIMainMenuController>.Instance.dataLobby.dataUISELobby.imgDisableSE[id];

        if (!isUnlock)
        {
            imgRare.sprite = Singleton<GameManager>.Instance.dataUI.sprRareDisableShip;
        }
        else
        {
            int rare = (int)Singleton<GameManager>.Instance.profileUser.GetCurrentRareSE(id);
            imgRare.sprite = Singleton<GameManager>.Instance.dataUI.sprRareEnableShip[rare];
        }


        // Sizes are reset after the sprite swap so each image takes its new sprite's pixel size.
        imgRare.SetNativeSize();
        imgShip.SetNativeSize();
    }
    #endregion
}
