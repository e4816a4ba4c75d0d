/// <summary>
/// Shows the satellite's cooldown, its current atkSkill value with level 0 read as level 1, and the
/// next level's increase cast to int, or 0 when already at max; e.g. entries {4,7} at level 1
/// display 4 and a bonus of 3.
/// </summary>
public class SunShines : ElementDesSkillSatellite
{
    public override void SetInfo(bool isUpgradeMax)
    {
        base.SetInfo(isUpgradeMax);

        curLvl = curLvl > 0 ? curLvl : 1;
        txtCountDown.text = string.Format("{0}s.", GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].timeCountdown);
        txtIndexCurrent.text = string.Format("{0}", GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].atkSkill[curLvl - 1]);
        int bonus = isUpgradeMax ? 0 : (int)(GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].atkSkill[curLvl] - GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].atkSkill[curLvl - 1]);
        txtIndexBonus.text = string.Format("{0}", bonus);
    }
}
