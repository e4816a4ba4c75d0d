using System;

/// <summary>
/// One ship's entry in the ship data asset; name is its localization key.
/// </summary>
[Serializable]
public class PlayerData
{
    public string name;

    // The ship's picture
    public UnityEngine.Sprite icon;

    // The ship's top level
    public int maxLevel;
}
