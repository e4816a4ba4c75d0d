/// <summary>
/// Missiles: like the rocket, on its timer a missile strikes the nearest enemy for info damage.
/// </summary>
public class InfoPassiveSkill_Missile_launch : InfoPassiveSkill_Rocket
{
}
