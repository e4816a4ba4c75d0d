using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup telling what an item is: its name and description by the item's info topic.
/// </summary>
[Singleton("Popup/PopupInfoDetail")]
public class PopupInfoDetail : SingletonUIPopup<PopupInfoDetail>
{
    [SerializeField] private Text txtTitle;
    [SerializeField] private Text txtDescription;

    public void ShowInfo(TypeTitleInfo type)
    {
        txtTitle.text = Localization.Get("tit_info_" + type);
        txtDescription.text = Localization.Get("des_info_" + type);
        Show(true);
    }
}
