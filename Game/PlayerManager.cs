/// <summary>
/// The two pilots of a room: slot 0 is the local pilot, slot 1 the opponent.
/// </summary>
public class PlayerManager
{
    private readonly PlayerInfo[] playerInfos = { new PlayerInfo(), new PlayerInfo() };

    public PlayerInfo[] GetPlayerInfos()
    {
        return playerInfos;
    }

    /// <summary>How far the first slot's score is ahead of the second's.</summary>
    public int GetDeltaScore(byte slot, byte otherSlot)
    {
        return playerInfos[slot].score - playerInfos[otherSlot].score;
    }
}
