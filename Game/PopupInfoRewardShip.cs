/*
 * Popup that describes an aircraft unlocked at a given level. SetLayout picks a localized
 * description by mode, then fills in the level, the ship sprite and the localized ship name, using
 * idAircraft as an index into the game data lists. The close button asks UIMainMenuController to
 * hide it, passing zeroed arguments.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupInfoRewardShip : UIPopup
{
    [SerializeField] private Text txtDescription;
    [SerializeField] private Text txtNameShip;
    [SerializeField] private Text txtLvl;
    [SerializeField] private Image iconShip;
    [SerializeField] private Button btnClose;

    void Start()
    {
        btnClose.onClick.AddListener(OnClickBtnClose);
    }

    public void SetLayout(int mode, int idAircraft, int lvl)
    {
        // Modes 0 and 1 choose the two aircraft unlock texts, and any other value falls through to
        // the heroic text.
        if (mode == 0)
        {
            txtDescription.text = string.Format(Localization.Get("lb_unlock_air"), lvl);
        }
        else if (mode == 1)
        {
            txtDescription.text = string.Format(Localization.Get("lb_unlock_air_1"), lvl);
        }
        else
        {
            txtDescription.text = string.Format(Localization.Get("lb_unlock_heroic"), lvl);
        }

        txtLvl.text = string.Format(Localization.Get("tit_level_"), lvl);
        iconShip.sprite = Singleton<GameManager>.Instance.dataUI.spriteShipEnable[idAircraft];
        // Resizes the image to the sprite's own pixel size.
        iconShip.SetNativeSize();
        txtNameShip.text = Localization.Get(Singleton<GameManager>.Instance.dataLevelPlayer.listPlayerData[idAircraft].name);
    }

    private void OnClickBtnClose()
    {
        Singleton<UIMainMenuController>.Instance.ShowPopupInfoRewardShip(false, 0, 0, 0);
    }
}
