/*
 * Honor titles pinned to 0 through 12: Newbies, four Big_Boss tiers, four Super_Star tiers,
 * Rich_People, then three No_1 ranks.
 */
#region Description

public enum TypeHonor
{
    Newbies = 0,

    Big_Boss_1 = 1,
    Big_Boss_2 = 2,
    Big_Boss_3 = 3,
    Big_Boss_4 = 4,
    
    Super_Star_1= 5,
    Super_Star_2 = 6,
    Super_Star_3 = 7,
    Super_Star_4 = 8,
    
    Rich_People = 9,
    
    Hero_No_1 = 10,
    Assistant_No_1 = 11,
    Supporter_No_1 = 12
}

#endregion
