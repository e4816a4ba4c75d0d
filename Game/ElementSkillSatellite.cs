/*
 * Shows one satellite skill slot. SetInfo reads the saved level for this slot's skill type and the
 * ship's satellite level from player data, shows the skill level, picks the enabled or disabled
 * sprite, and turns the notification marker on or off. IsNoti repeats the upgrade check using the
 * levels cached by the last SetInfo call, so SetInfo must run first.
 */
using DG.Tweening;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;

public class ElementSkillSatellite : MonoBehaviour
{
    [SerializeField] private Text txtLevel;
    [SerializeField] private Image imgSkill;
    [SerializeField] private GameObject objNoti;

    public TypeSkillSatellite type;
    private bool isUnlock;
    private int currentLvl;
    private int currentLvlSatellite;

    public void ActiveSkill(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public void SetInfo(int idShip)
    {
        currentLvl = Singleton<PlayerDataManager>.Instance.GetCurrentLevelSkillSatellite((byte)type);
        currentLvlSatellite = Singleton<PlayerDataManager>.Instance.GetCurrentLevelSatellite(idShip);
        txtLevel.text = string.Format("{0}", currentLvl);
        // Level 0 means locked, and any level of 1 or more counts as unlocked.
        isUnlock = currentLvl > 0 ? true : false;
        SetStageSkill(isUnlock);
        if (CheckConditionUpgradeSkill(currentLvlSatellite, currentLvl))
        {
            ActiveNoti(true);
        }
        else
        {
            ActiveNoti(false);
        }
    }


    public bool IsUnlock()
    {
        return isUnlock;
    }

    public void SetStageSkill(bool isUnlock)
    {
        // The type's byte value indexes both sprite arrays, so each array needs an entry for every
        // type.
        imgSkill.sprite = isUnlock ? Singleton<UIMainMenuController>.Instance.dataLobby.dataUISatelliteLobbyConfig.imgEnableSkillSatellite[(byte)type]
            : Singleton<UIMainMenuController>.Instance.dataLobby.dataUISatelliteLobbyConfig.imgDisableSkillSatellite[(byte)type];
    }

    private void ActiveNoti(bool isActive)
    {
        objNoti.SetActive(isActive);
    }

    private bool CheckConditionUpgradeSkill(int lvlShip, int lvlSkill)
    {
        // Both conditions must hold. For example, at skill level 2 the satellite level must be
        // (2+1)*2 = 6 or more, and the diamonds must cover the cost returned for level 2.
        if (Singleton<GameManager>.Instance.profileUser.GetDiamond() >= Helper.GetDiamondUpgradeSatellite(lvlSkill) && lvlShip >= (lvlSkill + 1) * 2)
        {
            return true;
        }
        return false;
    }

    public bool IsNoti()
    {
        return CheckConditionUpgradeSkill(currentLvlSatellite, currentLvl);
    }
}
