namespace SkyForce
{
    /// <summary>
    /// The satellite skills; the value indexes the skill sprites and the saved skill levels.
    /// </summary>
    public enum TypeSkillSatellite : byte
    {
        DoranDefence = 0,
        FireRing = 1,
        LaserBeam = 2,
        SunShines = 3,
        VT1Skill = 4
    }
}
