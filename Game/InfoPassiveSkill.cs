using System;

/// <summary>
/// An entry of the game's data assets, filled as the asset file is: a passive skill's value
/// at level 1 (indexStart) and what each level after adds (indexBonus).
/// </summary>
[Serializable]
public class InfoPassiveSkill
{
    public SkyForce.TypeSkillPassive typeSkillPassive;
    public float indexStart;
    public float indexBonus;
}
