using System.Collections.Generic;
using Chat;
using Newtonsoft.Json;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu's chat: sends the player's stickers and duel invitations to the chat channel and
/// shows each message the channel brings, the player's own included, as a row under the last.
/// </summary>
public class ChatController : MonoBehaviour
{
    private const string CHANNEL = "world";

    [SerializeField] private ElementMessage elementMessage;
    [SerializeField] private RectTransform content;
    [SerializeField] private GameObject objIconChat;
    [SerializeField] private Button btnIconChat;
    [SerializeField] private Button btnChallenge;
    [SerializeField] private ElementIconChat[] listElementIconChat;
    [SerializeField] private float timeGetMessages = 0.5f;

    private long position;
    private float heightContent;

    private void Start()
    {
        for (int i = 0; i < listElementIconChat.Length; i++)
        {
            listElementIconChat[i].Init(this);
        }
        btnIconChat.onClick.AddListener(() => objIconChat.SetActive(!objIconChat.activeSelf));
        // A duel invitation names the room of the player who sends it, who then waits in that room.
        btnChallenge.onClick.AddListener(() => SendChatMessage(Singleton<GameManager>.Instance.profileUser.username, TypeChat.Challenge));
        btnChallenge.onClick.AddListener(() => Singleton<PVPControler>.Instance.LoginAndJoinRoomChallenge(Singleton<GameManager>.Instance.profileUser.username));
        position = ChatServer.Subscribe(CHANNEL);
        InvokeRepeating("GetMessages", timeGetMessages, timeGetMessages);
    }

    public void SendChatMessage(string msg, TypeChat typeChat)
    {
        Profile profile = Singleton<GameManager>.Instance.profileUser;
        // The row shows the sender's current PvP rank (below the first tier, the first tier's badge).
        var info = new MessageInfo { typeChat = typeChat, msg = msg, idAvatar = profile.GetIdAvatar(), rank = Mathf.Max((int)profile.GetCurrentRank(), 0) };
        ChatServer.Publish(CHANNEL, profile.username, JsonConvert.SerializeObject(info));
    }

    /// <summary>
    /// A sticker was sent: the sticker list closes.
    /// </summary>
    public void OnClickIconChat()
    {
        objIconChat.SetActive(false);
    }

    private void GetMessages()
    {
        foreach (var message in ChatServer.GetMessages(CHANNEL, ref position))
        {
            ShowMessage(message.Key, JsonConvert.DeserializeObject<MessageInfo>(message.Value));
        }
    }

    private void ShowMessage(string sender, MessageInfo messageInfo)
    {
        ElementMessage row = Instantiate(elementMessage, content);
        row.gameObject.SetActive(true);
        // A message that is one of the stickers' texts shows as that sticker.
        row.SetInfo(sender, messageInfo, messageInfo.typeChat == TypeChat.SendMessage ? Helper.listIconChat.IndexOf(messageInfo.msg) : -1);
        row.transform.localPosition = new Vector3(0, -heightContent, 0);
        heightContent += row.GetHeightMess();
        content.sizeDelta = new Vector2(content.sizeDelta.x, heightContent);
    }
}
