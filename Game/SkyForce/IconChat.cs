namespace SkyForce
{
    /// <summary>
    /// The chat stickers; each value indexes Helper.listIconChat and DataLobby.listIconChat.
    /// </summary>
    public enum IconChat
    {
        Hello,
        Laugh,
        Angry,
        Cry
    }
}
