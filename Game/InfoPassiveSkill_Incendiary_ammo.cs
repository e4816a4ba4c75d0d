using UnityEngine;

/// <summary>
/// Incendiary rounds: a hit on the ship makes its bullets burn hotter, info percent more damage,
/// for timeActive seconds.
/// </summary>
public class InfoPassiveSkill_Incendiary_ammo : BaseInfoPassiveSkill
{
    public float timeActive = 3f;
    private float atkBonus;
    private float tmpTime;

    public override void ActiveSkill()
    {
        if (info <= 0) return;
        if (atkBonus == 0)
        {
            atkBonus = ship.Damage * info / 100f;
            ship.Damage += atkBonus;
        }
        tmpTime = 0;
    }

    private void Update()
    {
        if (atkBonus == 0) return;
        tmpTime += Time.deltaTime;
        if (tmpTime >= timeActive)
        {
            ship.Damage -= atkBonus;
            atkBonus = 0;
        }
    }
}
