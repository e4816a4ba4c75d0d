using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One Facebook friend in the invite list: name, picture and whether it is selected to invite.
/// </summary>
public class ElementFriendInvite : MonoBehaviour
{
    [SerializeField] private Text txtName;
    [SerializeField] private Image avatar;
    [SerializeField] private Toggle toggleSelect;
    private string idUser;

    public void SetInfo(string nameUser, string urlAvatar, string id)
    {
        txtName.text = nameUser;
        idUser = id;
        SpriteLoader.GetSprite(urlAvatar, (spr) =>
        {
            avatar.sprite = spr;
        }, null);
    }

    public bool GetSelected()
    {
        return toggleSelect.isOn;
    }

    public string GetIdUser()
    {
        return idUser;
    }

    public void SetSelectInvite(bool isSelect)
    {
        toggleSelect.isOn = isSelect;
    }
}
