// Stand-in for the maker's SDK (AlroRex.Sdk): its Facebook and PlayFab sign-in helpers. Sign-in
// services are not to be had here: whether a login succeeds is what the host (Play or a test)
// sets in Server; with no server set, every login fails. Answers come a moment later, on the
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
