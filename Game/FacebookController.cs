/*
 * Wraps the SDK's Facebook helper for the player's account. Login covers the screen with the
 * waiting canvas until the helper answers. On success it offers a dialog whose sync button pulls
 * the cloud data and clears the first-login flag. Friends and invites go straight through to the
 * helper.
 */
using AlroRex.Sdk.Helper;
using AlroRex.Sdk.Utility;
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
            if (success)
            {
                // The keep button has no callback, so choosing it leaves the local data and
                // isSyncFirstLogin untouched.
                SingletonUIPopup<DialogBehaviour>.Instance.ShowDialog(TypeTitlePopup.Warning, TypeContentPopup.Sync, () =>
                {
                    PlayfabHelper.SysncDataFromCloud();
                    Singleton<GameManager>.Instance.isSyncFirstLogin = false;
                }, null, Localization.Get("btn_sync"), Localization.Get("btn_keep"), TypeButtonPopup.Orange, TypeButtonPopup.Blue);
            }
            // Runs on success and on failure alike, so the waiting canvas never stays up; the sync
            // dialog, if shown, stays open on top.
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
