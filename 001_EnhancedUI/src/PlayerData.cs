using System;

/// <summary>
/// One ship's entry in the ship data asset; name is its localization key.
/// </summary>
[Serializable]
public class PlayerData
{
    public string name;

    // Job 8 (guild war): the ship's picture
    public UnityEngine.Sprite icon;

    // Job 11 (the player's ship): the ship's top level
    public int maxLevel;
}
