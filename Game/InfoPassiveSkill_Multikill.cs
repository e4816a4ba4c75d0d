using UnityEngine;

/// <summary>
/// Multikill: each kill within timeStreak seconds of the last one adds to a streak; from
/// numberKill kills on, the ship's damage is info percent higher until the streak breaks.
/// </summary>
public class InfoPassiveSkill_Multikill : BaseInfoPassiveSkill
{
    public float timeStreak = 1.5f;
    public int numberKill = 3;
    private int countKill;
    private float tmpTime;
    private float atkBonus;

    public override void ActiveSkill()
    {
        if (info <= 0) return;
        countKill++;
        tmpTime = 0;
        if (countKill >= numberKill && atkBonus == 0)
        {
            atkBonus = ship.Damage * info / 100f;
            ship.Damage += atkBonus;
        }
    }

    public void UpdateTime()
    {
        if (countKill == 0) return;
        tmpTime += Time.deltaTime;
        if (tmpTime >= timeStreak)
        {
            countKill = 0;
            ship.Damage -= atkBonus;
            atkBonus = 0;
        }
    }
}
