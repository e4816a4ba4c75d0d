/// <summary>
/// The items a ship picks up in a match; the PvP canvas shows the one each pilot ate.
/// </summary>
public enum TypeItem : byte
{
    COIN,
    HEALTH,
    MAGNET,
    POW,
    LEVEL_PLUS,
    SHIELD
}
