// Host content of the guild war: the war config as the remote config gives it, the ships'
// pictures, the GamePlay scene's war victory panel with its reward entries, and the
// Resources prefab War/PopupShip. Art is a blank placeholder.
using System.Collections.Generic;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static class WarScene
    {
        /// <summary>The rewards of a victory in each zone.</summary>
        public static readonly int[] Medals = { 5, 10, 20 }, Coins = { 100, 200, 400 };

        public static void Register()
        {
            EngineHost.RegisterResource("War/PopupShip", EngineHost.Asset(PopupShip));
        }

        public static void GameData(GameManager gameManager)
        {
            Helper.WarConfig = new WarConfig();
            for (int i = 0; i < Medals.Length; i++) Helper.WarConfig.zones.Add(new WarConfig.Zone { medal = Medals[i], coin = Coins[i] });
            foreach (var ship in gameManager.dataLevelPlayer.listPlayerData) ship.icon = Build.Sprite("icon_" + ship.name);
        }

        /// <summary>The victory panel, hidden until a war battle is won.</summary>
        public static void VictoryPanel(UIIngame ingame)
        {
            var panel = Build.Add<War_VictoryPanel>("War_VictoryPanel", ingame.transform, false);
            var t = panel.transform;
            var group = Build.Object("RewardGroup", t, false);
            var animator = Build.Add<Animator>("Stars", t);
            animator.enabled = false;
            panel.transCoin = Build.Object("Coin", t).transform;
            panel.Set("btnHome", Build.Button("BtnHome", t, "Home"))
                .Set("txtBestScore", Build.Text("TxtBestScore", t))
                .Set("txtCurrentScore", Build.Text("TxtCurrentScore", t))
                .Set("txtCurrentCoin", Build.Text("TxtCurrentCoin", t))
                .Set("objGroup", group)
                .Set("animatorStar", animator)
                .Set("listElementRewad", new List<War_RewardVictory> { Reward("RewardMedal", TypeGift.PvP_War, group), Reward("RewardCoin", TypeGift.Coin, group) });
            ingame.war_VictoryPanel = panel;
        }

        static War_RewardVictory Reward(string name, TypeGift type, GameObject group)
        {
            var reward = Build.Add<War_RewardVictory>(name, group.transform);
            reward.typeGift = type;
            reward.txtInfo = Build.Text("TxtInfo", reward.transform);
            return reward;
        }

        static GameObject PopupShip()
        {
            var popup = Build.Canvas<War_PopupShip>("War_PopupShip");
            var t = popup.transform;
            popup.Set("shipTxt", Build.Text("TxtShip", t)).Set("informTxt", Build.Text("TxtInform", t))
                .Set("shipImg", Build.Add<Image>("ImgShip", t))
                .Set("exitButton", Build.Button("BtnExit", t, "X")).Set("okButton", Build.Button("BtnOk", t, "OK"));
            return popup.gameObject;
        }
    }
}
