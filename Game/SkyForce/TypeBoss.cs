namespace SkyForce
{
    /// <summary>
    /// The boss levels: each value is the level id of that boss.
    /// </summary>
    public enum TypeBoss
    {
        Boss1 = 5,
        Boss2 = 10,
        Boss3 = 15,
        Boss4 = 20,
        Boss5 = 25,
        Boss6 = 30,
        Boss7 = 35,
        Boss8 = 40
    }
}
