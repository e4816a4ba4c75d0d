/*
 * Asset grouping the satellite sprite arrays used by lobby and main menu screens, split by
 * enabled, disabled and upgrade states.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "DataUISatelliteLobbyConfig", menuName = "SkyForce/DataUISatelliteLobbyConfig")]
public class DataUISatelliteLobbyConfig : SerializedScriptableObject
{
    [Header("Sprite Skill Satellite")]
    public Sprite[] imgEnableSkillSatellite;

    public Sprite[] imgDisableSkillSatellite;

    /// <summary>
    /// ElementSatellite picks from these two arrays by satellite id, so both need an entry for
    /// every id it shows.
    /// </summary>
    public Sprite[] imgEnableSatellite;

    public Sprite[] imgDisableSatellite;
    
    public Sprite[] imgSatelliteUpgrade;
    
    public Sprite[] imgEnableSatelliteMainMenu;
}
