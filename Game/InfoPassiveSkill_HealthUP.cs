/// <summary>
/// More health: the ship's max HP rises by info percent (and it starts full).
/// </summary>
public class InfoPassiveSkill_HealthUP : BaseInfoPassiveSkill
{
    private float hpBonus;

    protected override void SetupSkill()
    {
        ship.maxHp -= hpBonus;
        base.SetupSkill();
        hpBonus = ship.maxHp * info / 100f;
        ship.maxHp += hpBonus;
        ship.currentHp = ship.maxHp;
    }
}
