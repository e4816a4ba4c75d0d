/*
 * Lays out one chat row as a challenge card, a chat icon or a text bubble, and stores the row's
 * height for GetHeightMess. The public SetInfo first runs the protected overload, which sets
 * colours, avatar, name and rank from the sender. It then picks the mode: a challenge message
 * takes priority over an icon index.
 */
using SkyForce;
using UnityEngine;
using UnityEngine.UI;

public class ElementMessage : MonoBehaviour
{
    [SerializeField]
    private Image avatar;
    [SerializeField]
    private Text txtName;
    [SerializeField]
    private Text txtMessage;

    [SerializeField]
    private RectTransform rectMessage;
    [SerializeField]
    private RectTransform rectTextMessage;

    [SerializeField]
    private Image icon;
    [SerializeField]
    private GameObject objMessage;

    [SerializeField]
    private Image imgRank;

    [SerializeField]
    private GameObject objMessWarPvp;
    [SerializeField]
    private Button btnWarPvp;

    private string nameRoom;

    [SerializeField]
    private Image bgMessage;
    [SerializeField]
    private Image bgChallenge;

    /// <summary>
    /// Padding added to the text height, so text with a preferred height of 60 gives a row height
    /// of 180.
    /// </summary>
    private float offset = 120f;
    private float heightWarPvp = 247f;
    private float heighIconChat = 130f;
    private Color color;

    private string hexColorMe = "#FFCC7FFF";
    private string hexColorOther = "#FFFFFFFF";

    private float heightMess;
    private void Start()
    {
        btnWarPvp.onClick.AddListener(OnClickBtnWarPvp);
        color = new Color();
    }

    public virtual void SetInfo(string sender, MessageInfo messageInfo, int indexIconChat = -1)
    {
        objMessage.SetActive(true);
        // This runs before the mode checks, so colours, avatar, name and rank are set in every
        // mode.
        this.SetInfo(sender, messageInfo);

        if (messageInfo.typeChat == TypeChat.Challenge)
        {
            // For a challenge, the message text is kept as the room name that the PvP button joins
            // later.
            nameRoom = messageInfo.msg;
            objMessWarPvp.SetActive(true);
            objMessage.SetActive(false);
            icon.gameObject.SetActive(false);
            rectMessage.sizeDelta = new Vector2(rectMessage.rect.width, heightWarPvp);
            heightMess = heightWarPvp;
            return;
        }

        // The default of -1 means no icon; an index of zero or more picks a sprite from the lobby
        // icon list.
        if (indexIconChat >= 0)
        {
            icon.sprite = Singleton<UIMainMenuController>.Instance.dataLobby.listIconChat[indexIconChat];
            icon.SetNativeSize();
            objMessage.SetActive(false);
            icon.gameObject.SetActive(true);
            objMessWarPvp.SetActive(false);
            rectMessage.sizeDelta = new Vector2(rectMessage.rect.width, heighIconChat);
            heightMess = heighIconChat;
            return;
        }

        txtMessage.text = messageInfo.msg;
        icon.gameObject.SetActive(false);
        objMessWarPvp.SetActive(false);

        float height = txtMessage.preferredHeight;
        rectMessage.sizeDelta = new Vector2(rectMessage.rect.width, height + offset);
        rectTextMessage.sizeDelta = new Vector2(rectTextMessage.rect.width, height);
        heightMess = height + offset;
    }

    protected void SetInfo(string sender, MessageInfo messageInfo)
    {
        // Users cannot press the challenge button on their own messages.
        btnWarPvp.interactable = !sender.Equals(Singleton<GameManager>.Instance.profileUser.username);
        if (sender.Equals(Singleton<GameManager>.Instance.profileUser.username))
        {
            if (ColorUtility.TryParseHtmlString(hexColorMe, out color))
            {
                bgChallenge.color = color;
                bgMessage.color = color;
            }
        }
        else
        {
            if (ColorUtility.TryParseHtmlString(hexColorOther, out color))
            {
                bgChallenge.color = color;
                bgMessage.color = color;
            }
        }

        // A negative avatar id means the sprite comes from SpriteLoader using the stored URL, and
        // it is applied when the callback runs.
        if (messageInfo.idAvatar >= 0)
        {
            avatar.sprite = Singleton<GameManager>.Instance.objectPooler.listAvatar[messageInfo.idAvatar];
        }
        else
        {
            SpriteLoader.GetSprite(messageInfo.urlAvatarFb, (spr) =>
            {
                avatar.sprite = spr;
            }, null);
        }

        txtName.text = sender;
        imgRank.sprite = Singleton<PvpSprite>.Instance.rankSprites[messageInfo.rank];
    }

    private void OnClickBtnWarPvp()
    {
        Singleton<PVPControler>.Instance.LoginAndJoinRoomChallenge(nameRoom);
    }

    /// <summary>
    /// Returns the height stored by the last SetInfo call, or zero if SetInfo has not been called.
    /// </summary>
    public float GetHeightMess()
    {
        return heightMess;
    }
}
