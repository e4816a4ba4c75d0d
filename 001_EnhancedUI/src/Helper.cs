using System;
using UnityEngine.UI;

/// <summary>
/// Shared helpers of the game's scripts.
/// </summary>
public class Helper
{
    /// <summary>
    /// The button plays the click sound, then runs the action.
    /// </summary>
    public static void AddListenerWithSound(Button button, Action action)
    {
        button.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
            action();
        });
    }

    /// <summary>
    /// Diamonds a satellite skill at lvlSkill needs for the next level, from the satellite data.
    /// </summary>
    public static int GetDiamondUpgradeSatellite(int lvlSkill)
    {
        return Singleton<GameManager>.Instance.satelliteData.upgradeData.diamondUpgradeSkill[lvlSkill];
    }

    /// <summary>
    /// Seconds left until the daily reset at midnight, local time.
    /// </summary>
    public static float TotalTimeReset()
    {
        var now = DateTime.Now;
        return (float)(now.Date.AddDays(1) - now).TotalSeconds;
    }

    /// <summary>
    /// Starts a new day of ship fragments: the count received today goes back to zero.
    /// </summary>
    public static void ResetReceiveFragShip()
    {
        UnityEngine.PlayerPrefs.SetInt("receive_frag_ship", 0);
    }

    public static string FormatTime(int hours, int minutes, int seconds)
    {
        return string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
    }
}
