using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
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
    /// True when the stored time is of an earlier day than now, or there is none.
    /// </summary>
    public static bool CheckNewDay(string time)
    {
        DateTime last;
        if (!DateTime.TryParse(time, out last))
        {
            return true;
        }
        return last.Date < DateTime.Now.Date;
    }

    public static void SetTimeScale(float timeScale)
    {
        Time.timeScale = timeScale;
    }

    /// <summary>
    /// Runs the action after delay seconds through a tween, with no coroutine.
    /// </summary>
    public static void StartActionNotUseCorutines(Action action, float delay)
    {
        float t = 0;
        DOTween.To(() => t, x => t = x, 1f, delay).OnComplete(() => action());
    }

    /// <summary>
    /// Waits seconds of real time, whatever the time scale.
    /// </summary>
    public static IEnumerator WaitForRealSeconds(float seconds)
    {
        float end = Time.realtimeSinceStartup + seconds;
        while (Time.realtimeSinceStartup < end)
        {
            yield return null;
        }
    }

    /// <summary>
    /// True when the point is inside the screen's sides.
    /// </summary>
    public static bool CheckPosInScreen(Vector3 pos)
    {
        GameManager gameManager = Singleton<GameManager>.Instance;
        return pos.x >= gameManager.tranSideLeft.position.x && pos.x <= gameManager.tranSideRight.position.x
            && pos.y >= gameManager.tranSideBottom.position.y && pos.y <= gameManager.tranSideTop.position.y;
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

    // Job 12 (enemies): the enemies' sounds and the gun's animator trigger.
    public const string Sound_Enemy_Explosion = "enemy-explosion";
    public const string Sound_Battle_Explosion = "battle-explosion";
    public const string gun = "gun";
}
