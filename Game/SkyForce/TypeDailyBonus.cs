namespace SkyForce
{
    /// <summary>
    /// What one day of the daily bonus gives.
    /// </summary>
    public enum TypeDailyBonus
    {
        Coin,
        Diamond,
        Energy
    }
}
