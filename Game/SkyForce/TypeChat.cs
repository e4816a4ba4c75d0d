namespace SkyForce
{
    /// <summary>
    /// What a chat message carries: text or a sticker, or a duel invitation whose msg is the room name.
    /// </summary>
    public enum TypeChat
    {
        SendMessage,
        Challenge
    }
}
