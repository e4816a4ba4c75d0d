using SkyForce;

/// <summary>
/// One chat message as the chat service carries it, with what its row shows of the sender.
/// </summary>
public class MessageInfo
{
    public TypeChat typeChat;
    public string msg;
    public int idAvatar;
    public string urlAvatarFb;
    public int rank;
}
