using System;
using UnityEngine;

/// <summary>
/// The signed-in user's profile, kept through PlayerPrefs.
/// </summary>
[Serializable]
public class Profile
{
    private const string KEY_AVATAR = "avatar";

    /// <summary>
    /// The avatar chosen from the avatar list.
    /// </summary>
    public void GetAvatar(Action<Sprite> callback)
    {
        var avatars = Singleton<GameManager>.Instance.objectPooler.listAvatar;
        callback(avatars[PlayerPrefs.GetInt(KEY_AVATAR, 0) % avatars.Count]);
    }
}
