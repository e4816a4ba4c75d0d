using UnityEngine;

/// <summary>
/// Healing: every timeHealing seconds the ship gets info HP back, up to its max HP.
/// </summary>
public class InfoPassiveSkill_Healing : BaseInfoPassiveSkill
{
    public float timeHealing = 5f;
    private float tmpTime;

    public override void ActiveSkill()
    {
        if (info <= 0) return;
        tmpTime += Time.deltaTime;
        if (tmpTime >= timeHealing)
        {
            tmpTime = 0;
            ship.currentHp = Mathf.Min(ship.currentHp + info, ship.maxHp);
            ship.UpdateUIHp();
        }
    }
}
