using UnityEngine;

/// <summary>
/// The PvP art shared by the menus: the rank badges by rank.
/// </summary>
public class PvpSprite : Singleton<PvpSprite>
{
    public Sprite[] rankSprites;

    // PvP 1v1 (job 7): the flag shown for an unknown country.
    public Texture2D unknownFlag;
}
