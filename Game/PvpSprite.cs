using UnityEngine;

/// <summary>
/// The PvP art shared by the menus: the rank badges by rank.
/// </summary>
public class PvpSprite : Singleton<PvpSprite>
{
    public Sprite[] rankSprites;

    // The flag shown for an unknown country.
    public Texture2D unknownFlag;
}
