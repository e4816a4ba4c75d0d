/// <summary>
/// The PvP ranks, three steps for each of bronze, silver, gold, platinum and diamond; the value
/// indexes the reward tiers. NONE is below the first (no tier claimed yet).
/// </summary>
public enum PVPRank
{
    NONE = -1,
    BRONZE_1, BRONZE_2, BRONZE_3,
    SILVER_1, SILVER_2, SILVER_3,
    GOLD_1, GOLD_2, GOLD_3,
    PLATINUM_1, PLATINUM_2, PLATINUM_3,
    DIAMOND_1, DIAMOND_2, DIAMOND_3
}
