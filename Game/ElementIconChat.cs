/*
 * Sends a preset chat icon through the ChatController given to Init. Init must run before any
 * click, because the click handler uses that controller.
 */
using UnityEngine;
using UnityEngine.UI;
using SkyForce;

public class ElementIconChat : MonoBehaviour
{
    public IconChat typeIconChat;
    [SerializeField]
    private Button btnSendIcon;
    private ChatController chatController;
    void Start()
    {
        btnSendIcon.onClick.AddListener(OnClickBtnSendIconChat);
    }

    public void Init(ChatController _chatController)
    {
        chatController = _chatController;
    }

    private void OnClickBtnSendIconChat()
    {
        // The enum value of typeIconChat is used as the index into Helper.listIconChat.
        chatController.SendChatMessage(Helper.listIconChat[(int)typeIconChat], TypeChat.SendMessage);
        chatController.OnClickIconChat();
    }
}
