namespace SkyForce
{
    /// <summary>
    /// The ships' passive skills; each names its entry of the passive data (GameManager.GetInfoPassiveSkill).
    /// </summary>
    public enum TypeSkillPassive
    {
        ATK,
        Counterstrike,
        Counterstrike_Bomb,
        Counterstrike_Delay,
        Counterstrike_Invincible_DestroyEnemy,
        Counterstrike_Invincible_HP,
        Counterstrike_Invincible_Laser,
        Counterstrike_Powerup,
        Defence,
        Fortified_Armor,
        Healing,
        HealthUp,
        Incendiary_mmo,
        Missile_launch,
        Multikill,
        Not_A_Scratch,
        Rocket,
        RocketStraight,
        Tough
    }
}
