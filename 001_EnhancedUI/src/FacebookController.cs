using AlroRex.Sdk.Helper;
using UnityEngine;

/// <summary>
/// The Facebook account of the player, through the SDK's Facebook helper.
/// </summary>
public class FacebookController : MonoBehaviour
{
    public void LoginFacebook()
    {
        SingletonUICanvas<WaitingCanvas>.Instance.Show();
        FacebookHelper.Login(success =>
        {
            Debug.Log(success ? "Facebook login succeeded" : "Facebook login failed");
            SingletonUICanvas<WaitingCanvas>.Instance.Hide();
        });
    }

    // Friends
    public void GetFriends(System.Action<System.Collections.Generic.List<FacebookHelper.FbUserInfo>> callback)
    {
        FacebookHelper.GetFriends(callback);
    }

    public void InviteFriends(System.Collections.Generic.List<string> listIdUser)
    {
        FacebookHelper.AppRequest(listIdUser);
    }
}
