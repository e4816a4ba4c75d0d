/*
 * Popup telling the player that a particular ship is required. SetShipType looks the ship up by
 * index in the level player data and fills in its localized name, a formatted notice and its icon.
 * Both buttons only hide the popup.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[Singleton("War/PopupShip")]
public class War_PopupShip : SingletonUIPopupAutoClose<War_PopupShip>
{
    [SerializeField] private Text shipTxt;
    [SerializeField] private Text informTxt;
    [SerializeField] private Image shipImg;
    [SerializeField] private Button exitButton;
    [SerializeField] private Button okButton;

    private void Awake()
    {
        base.Awake();
        // The listeners are added once in Awake, so repeated SetShipType calls never stack them.
        exitButton.onClick.AddListener(() => Show(false));
        okButton.onClick.AddListener(() => Show(false));
    }

    public void SetShipType(int idShip)
    {
        // idShip indexes listPlayerData directly and must be in range; the entry's name is used as
        // a localization key.
        var nameShip = Localization.Get(Singleton<GameManager>.Instance.dataLevelPlayer.listPlayerData[idShip].name);
        shipTxt.text = nameShip;
        Debug.Log(LocalizePvp.need_ship);
        informTxt.text = string.Format(LocalizePvp.need_ship, nameShip);
        shipImg.sprite = Singleton<GameManager>.Instance.dataLevelPlayer.listPlayerData[idShip].icon;
    }
}
