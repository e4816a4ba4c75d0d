/// <summary>
/// Armour: the ship takes info percent off each hit (the ship's HP applies it).
/// </summary>
public class InfoPassiveSkill_Fortified_Armor : BaseInfoPassiveSkill
{
}
