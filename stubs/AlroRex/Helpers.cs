// Stand-in for the maker's SDK (AlroRex.Sdk): its Facebook and PlayFab sign-in helpers. Sign-in
// services are not to be had here: whether a login succeeds is what the host (Play or a test)
// sets in Server; with no server set, every login fails. The friend list is what the host gives in
// Friends; invitations sent are recorded in Invited. Answers come a moment later, on the
// engine's time, as a network answer would.
using System;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UniRx;
using UnityEngine;

namespace AlroRex.Sdk.Helper
{
    public static class FacebookHelper
    {
        /// <summary>Host: answers a Facebook login, true when it succeeds.</summary>
        public static Func<bool> Server;

        public static void Login(Action<bool> callback)
        {
            Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe(_ => callback(Server != null && Server()));
        }

        /// <summary>A Facebook user as the friend list gives it.</summary>
        public class FbUserInfo
        {
            public string Id;
            public string Name;
            public string ProfileImageURL;
        }

        /// <summary>Host: the player's friends, as the service hands them back.</summary>
        public static readonly List<FbUserInfo> Friends = new List<FbUserInfo>();

        /// <summary>The ids each app request (invitation) was sent to, in order.</summary>
        public static readonly List<string> Invited = new List<string>();

        public static void GetFriends(Action<List<FbUserInfo>> callback)
        {
            Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe(_ => callback(new List<FbUserInfo>(Friends)));
        }

        public static void AppRequest(List<string> ids)
        {
            Invited.AddRange(ids);
            Debug.Log("Facebook invitation sent to: " + string.Join(", ", ids));
        }
    }
}

namespace AlroRex.Sdk.Utility
{
    public static class PlayfabHelper
    {
        /// <summary>Host: answers a device login with null when it succeeds, else the error.</summary>
        public static Func<string, PlayFabError> Server;

        /// <summary>Host: the player data kept in the cloud, written to PlayerPrefs by a sync.</summary>
        public static readonly Dictionary<string, object> CloudData = new Dictionary<string, object>();

        public static string DeviceId = "device-" + Environment.MachineName;

        public static void LoginWithUniqueDeviceId(Action<LoginResult> onSuccess, Action<PlayFabError> onError)
        {
            Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe(_ =>
            {
                var error = Server == null ? new PlayFabError { Error = PlayFabErrorCode.ServiceUnavailable, ErrorMessage = "No server" } : Server(DeviceId);
                if (error != null) onError(error);
                else onSuccess(new LoginResult { PlayFabId = DeviceId, LastLoginTime = DateTime.UtcNow });
            });
        }

        public static void SysncDataFromCloud()
        {
            foreach (var pair in CloudData)
            {
                if (pair.Value is string s) PlayerPrefs.SetString(pair.Key, s);
                else if (pair.Value is float f) PlayerPrefs.SetFloat(pair.Key, f);
                else PlayerPrefs.SetInt(pair.Key, Convert.ToInt32(pair.Value));
            }
            Debug.Log("Synced " + CloudData.Count + " values from the cloud");
        }
    }
}
