using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's top panel: the online reward countdown, ticked once a second; at zero the reward is
/// ready.
/// </summary>
public class TopUIMenuPanel : MonoBehaviour
{
    [SerializeField] private Text txtTimeReward;
    [SerializeField] private GameObject objRewardReady;
    public float timeReward;

    public void TimeCountDownReward()
    {
        if (timeReward <= 0f) return;
        timeReward -= 1f;
        if (timeReward <= 0f)
        {
            timeReward = 0f;
            objRewardReady.SetActive(true);
        }
        var time = TimeSpan.FromSeconds(timeReward);
        txtTimeReward.text = Helper.FormatTime(time.Hours, time.Minutes, time.Seconds);
    }

    // Chests (job 3)
    [SerializeField] private GameObject objNotiChest;
    [SerializeField] private GameObject objNotiChestVideo;

    /// <summary>
    /// The chest button's mark that a chest can be opened without diamonds, by video when isVideo.
    /// </summary>
    public void SetActiveNotiChest(bool isActive, bool isVideo)
    {
        objNotiChest.SetActive(isActive && !isVideo);
        objNotiChestVideo.SetActive(isActive && isVideo);
    }
}
