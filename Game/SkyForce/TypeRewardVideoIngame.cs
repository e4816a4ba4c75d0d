namespace SkyForce
{
    /// <summary>
    /// What a rewarded video watched in a level gives.
    /// </summary>
    public enum TypeRewardVideoIngame
    {
        Rivive
    }
}
