/// <summary>
/// Fills the satellite's skill panel with the cooldown in seconds, the current level's atkSkill
/// value as hits (level 0 counts as 1) and the hit gain to the next level, or 0 at max upgrade;
/// e.g. atkSkill {3,5} at level 1 shows 3 hits and bonus 2.
/// </summary>
public class DoranDefence : ElementDesSkillSatellite
{
    public override void SetInfo(bool isUpgradeMax)
    {
        base.SetInfo(isUpgradeMax);

        curLvl = curLvl > 0 ? curLvl : 1;
        txtCountDown.text = string.Format("{0}s.", GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].timeCountdown);
        txtIndexCurrent.text = string.Format("{0} hits", GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].atkSkill[curLvl - 1]);
        int bonusHits = isUpgradeMax ? 0 : (int)(GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].atkSkill[curLvl] - GameManager.Instance.satelliteData.listDataSatellite[(byte)(type)].atkSkill[curLvl - 1]);
        txtIndexBonus.text = string.Format("{0} hits", bonusHits);
    }
}
