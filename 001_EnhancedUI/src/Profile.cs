using System;
using UnityEngine;

/// <summary>
/// The signed-in user's profile, kept through PlayerPrefs.
/// </summary>
[Serializable]
public class Profile
{
    private const string KEY_AVATAR = "avatar";
    private const string KEY_DIAMOND = "diamond";

    /// <summary>
    /// The avatar chosen from the avatar list.
    /// </summary>
    public void GetAvatar(Action<Sprite> callback)
    {
        var avatars = Singleton<GameManager>.Instance.objectPooler.listAvatar;
        callback(avatars[PlayerPrefs.GetInt(KEY_AVATAR, 0) % avatars.Count]);
    }

    public int GetDiamond()
    {
        return PlayerPrefs.GetInt(KEY_DIAMOND, 0);
    }

    /// <summary>
    /// Adds (or with a negative number spends) diamonds; where tells what for.
    /// </summary>
    public void AddDiamond(int number, string where, bool isShowEffect)
    {
        PlayerPrefs.SetInt(KEY_DIAMOND, GetDiamond() + number);
    }

    /// <summary>
    /// The difficulty chosen for the level (a SkyForce.TypeMode).
    /// </summary>
    public int GetCurrentModeSelect()
    {
        return PlayerPrefs.GetInt("mode_select", 0);
    }

    public SkyForce.GameMode GetCurrentGameModeSelect()
    {
        return (SkyForce.GameMode)PlayerPrefs.GetInt("game_mode_select", 0);
    }
}
