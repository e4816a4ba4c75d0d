/// <summary>
/// Attack up: the ship's damage rises by info percent.
/// </summary>
public class InfoPassiveSkill_ATK : BaseInfoPassiveSkill
{
    private float atkBonus;

    protected override void SetupSkill()
    {
        ship.Damage -= atkBonus;
        base.SetupSkill();
        atkBonus = ship.Damage * info / 100f;
        ship.Damage += atkBonus;
    }
}
