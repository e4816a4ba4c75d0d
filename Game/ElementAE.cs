/*
 * Lobby list entry for one AE: SetInfo treats the AE as unlocked when the player's level for it is
 * above zero, then picks the enabled or disabled ship sprite and a rarity frame, and SetBtnSelect
 * passes its flag straight to the button's interactable state.
 */
using Lean.Pool;
using UnityEngine;
using UnityEngine.UI;

public class ElementAE : ElementShip
{
    [SerializeField]
    private Button btn;


    public override void SetInfo(int idAE)
    {
        id = idAE;
        var levelAEData = Singleton<PlayerDataManager>.Instance.GetCurrentLevelAE(idAE);
        isUnlock = levelAEData > 0 ? true : false;
        SetStateImageShip(isUnlock, id);
    }

    protected override void SetStateImageShip(bool isUnlock, int id)
    {
        imgShip.sprite = isUnlock ?
            Singleton<UIMainMenuController>.Instance.dataLobby.dataUIAELobby.imgEnableAE[id]
            : Singleton<UIMainMenuController>.Instance.dataLobby.dataUIAELobby.imgDisableAE[id];
        if (!isUnlock)
        {
            // Locked AEs share a single disabled rarity frame; unlocked ones index the enabled
            // frames by their current rarity, so that rarity must be a valid index.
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


    public override void SetBtnSelect(bool isDisable)
    {
        base.SetBtnSelect(isDisable);
        btn.interactable = isDisable;
    }
    }
