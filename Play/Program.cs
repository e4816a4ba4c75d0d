// The start: runs the game as the Unity player would, reading typed commands on standard input.
// Options: --prefs FILE (where PlayerPrefs are kept), --offline (the sign-in services refuse),
// --watch-ads (the player watches rewarded videos to the end; else they are closed early).
using System;
using AlroRex.Sdk.Helper;
using AlroRex.Sdk.Utility;
using PlayFab;
using UnityEngine;

namespace Play
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool offline = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--prefs" && i + 1 < args.Length) PlayerPrefs.FilePath = args[++i];
                else if (args[i] == "--offline") offline = true;
                else if (args[i] == "--chat" && i + 1 < args.Length) Chat.ChatServer.Directory = args[++i];
                else if (args[i] == "--pvp" && i + 1 < args.Length) PhotonNetwork.Directory = args[++i];
                else if (args[i] == "--watch-ads") AlroRex.Sdk.Services.Manager.SdkManager.Instance.AdsManager.Watched = true;
            }
            // The local sign-in server: it knows every device, unless the machine is offline.
            PlayfabHelper.Server = id => offline ? new PlayFabError { Error = PlayFabErrorCode.ServiceUnavailable, ErrorMessage = "offline" } : null;
            FacebookHelper.Server = () => !offline;
            PhotonNetwork.Offline = offline;
            // The friends the player's Facebook account has on the local sign-in server.
            FacebookHelper.Friends.AddRange(new[]
            {
                new FacebookHelper.FbUserInfo { Id = "fb-1001", Name = "Anna", ProfileImageURL = "avatar1" },
                new FacebookHelper.FbUserInfo { Id = "fb-1002", Name = "Binh", ProfileImageURL = "avatar2" },
                new FacebookHelper.FbUserInfo { Id = "fb-1003", Name = "Chen", ProfileImageURL = "avatar3" },
            });
            var player = new Player();
            player.Start();
            Console.WriteLine("Ready. Commands: click NAME, key NAME, touch X Y, wait SECONDS, show, quit");
            string line;
            while (!player.Quit && (line = Console.ReadLine()) != null)
            {
                var output = player.Execute(line);
                if (output.Length > 0) Console.WriteLine(output);
            }
            return 0;
        }
    }
}
