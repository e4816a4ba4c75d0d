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

    // The rows, set each second from the seconds online in the menu. The
    // countdown runs to the first row not claimed (TimeCountDownReward takes its second off after
    // this) and shows the reward ready while that row is due.
    [SerializeField] private Transform avatar;
    [SerializeField] private ElementOnlineReward[] listOnlineReward;
    private int timeOnline;

    public Vector3 GetPosAvatar()
    {
        return avatar.position;
    }

    public void UpdateOnlineReward()
    {
        timeOnline++;
        int next = -1;
        foreach (var row in listOnlineReward)
        {
            row.SetInfo(timeOnline);
            if (Singleton<PlayerDataManager>.Instance.GetClaimedOnlineReward((byte)row.typeItemOnlineReward)) continue;
            int timeRow = Mathf.Max(timeOnline, Singleton<UIMainMenuController>.Instance.dataLobby.listTimeRewarded[(int)row.typeItemOnlineReward] * 60);
            if (next < 0 || timeRow < next) next = timeRow;
        }
        if (next > 0)
        {
            timeReward = next - timeOnline + 1;
            objRewardReady.SetActive(false);
        }
    }

    // Chests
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
