/// <summary>
/// Fills the satellite's panel with the cooldown and the current atkSkill value as a percent (level
/// 0 counts as 1), plus the percent gain to the next level without an int cast, or 0 at max; e.g.
/// {10,12.5} at level 1 shows 10% and 2.5%.
/// </summary>
public class VT1Skill : ElementDesSkillSatellite
{
    public override void SetInfo(bool isUpgradeMax)
    {
        base.SetInfo(isUpgradeMax);

        curLvl = curLvl > 0 ? curLvl : 1;
        txtCountDown.text = string.Format("{0}s.", GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].timeCountdown);
        txtIndexCurrent.text = string.Format("{0}%", GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].atkSkill[curLvl - 1]);
        var bonus = isUpgradeMax ? 0 : GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].atkSkill[curLvl] - GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].atkSkill[curLvl - 1];
        txtIndexBonus.text = string.Format("{0}%", bonus);
    }
}
