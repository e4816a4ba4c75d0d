using System;

/// <summary>
/// What the player has gathered in the level being played.
/// </summary>
[Serializable]
public class IngameData
{
    public int coin;
}
