/*
 * Base for a satellite skill description row: SetInfo only caches the player's current level for
 * this skill type, cast to a byte, and leaves filling the text fields to subclasses.
 */
using Sirenix.OdinInspector;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;

public class ElementDesSkillSatellite : MonoBehaviour
{
    [SerializeField]
    protected Text txtIndexCurrent;
    [SerializeField]
    protected Text txtIndexBonus;

    [SerializeField]
    protected Text txtCountDown;

    [SerializeField]
    protected Text txtDescription;

    protected int curLvl;

    public TypeSkillSatellite type;

    public virtual void SetInfo(bool isUpgradeMax)
    {
        curLvl = Singleton<PlayerDataManager>.Instance.GetCurrentLevelSkillSatellite((byte)type);
    }
}
