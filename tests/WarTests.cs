using System;
using GCloud;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class WarTests : IDisposable
    {
        readonly World world = new World();

        public void Dispose()
        {
            War_Lobby.currentZone = 0;
            GCloudServer.WarSession = null;
            world.Dispose();
        }

        string Text(string parent)
        {
            return world.Find<Transform>(parent).GetComponentInChildren<Text>(true).text;
        }

        void WinWarBattle()
        {
            PlayerPrefs.SetInt("game_mode_select", (int)GameMode.PVP_War);
            world.Start();
            world.Click("BtnPlayNow");
            world.Wait(1.5f);
            Singleton<GameController>.Instance.itemController.percentDrop = 0;
            Singleton<GameController>.Instance.GetLevel(1).listPath[0].infoWave.enemy.listItem.Clear();
            world.Click("BtnTapToStart");
            world.Wait(14f);
        }

        [Fact]
        public void AfterAWarBattleTheVictoryPanelGivesTheZoneRewardsAndHomeReturnsToTheMenu()
        {
            WinWarBattle();
            Assert.True(world.Shown("War_VictoryPanel"));
            Assert.False(world.Shown("UIWin"));
            Assert.Equal("x5", Text("RewardMedal"));
            Assert.Equal("x100", Text("RewardCoin"));
            Assert.Equal("+100", world.Find<Text>("TxtCurrentCoin").text);
            Assert.Equal(5, PlayerPrefs.GetInt("war_medal"));
            Assert.Equal(100, PlayerPrefs.GetInt("coin"));
            Assert.True(world.Shown("RewardGroup"));

            world.Click("BtnHome");
            world.Wait(3f);
            Assert.Equal("MainMenu", world.Scene);
            Assert.Equal(TypeModeLobby.PVPWar, Singleton<GameManager>.Instance.typeModeLobby);
        }

        [Fact]
        public void AnOwnedSkinAddsATenthToTheZoneCoinsAndAgainToTheTotalAndTheBestScoreStays()
        {
            War_Lobby.currentZone = 1;
            PlayerPrefs.SetInt("best_score_" + (int)GameMode.PVP_War, 50);
            PlayerPrefs.SetInt("game_mode_select", (int)GameMode.PVP_War);
            world.Start();
            world.Click("BtnPlayNow");
            world.Wait(1.5f);
            Singleton<GameController>.Instance.shipController.idSkin = 1;
            Singleton<GameController>.Instance.itemController.percentDrop = 0;
            Singleton<GameController>.Instance.GetLevel(1).listPath[0].infoWave.enemy.listItem.Clear();
            world.Click("BtnTapToStart");
            world.Wait(14f);
            Assert.Equal("x10", Text("RewardMedal"));
            Assert.Equal("x220", Text("RewardCoin"));
            Assert.Equal("+242", world.Find<Text>("TxtCurrentCoin").text);
            Assert.Equal(222, PlayerPrefs.GetInt("coin"));
            Assert.Equal("50", world.Find<Text>("TxtBestScore").text);
        }

        [Fact]
        public void TheShipPopupNamesTheShipNeededAndItsButtonsCloseIt()
        {
            WinWarBattle();
            var popup = War_PopupShip.Instance;
            popup.SetShipType(1);
            popup.Show(true);
            var ship = Singleton<GameManager>.Instance.dataLevelPlayer.listPlayerData[1];
            Assert.Equal(ship.name, world.Find<Text>("TxtShip").text);
            Assert.Equal("You need the " + ship.name + " ship.", world.Find<Text>("TxtInform").text);
            Assert.Same(ship.icon, world.Find<Image>("ImgShip").sprite);
            world.Click("BtnOk");
            Assert.False(world.Shown("War_PopupShip"));
            popup.Show(true);
            world.Click("BtnExit");
            Assert.False(world.Shown("War_PopupShip"));
        }

        [Fact]
        public void TheSessionInfoRequestReturnsTheSessionOrReportsTheServersError()
        {
            WarSessionInfo got = null;
            int code = -1;
            string error = null;
            GCloudClient.Send<GetWarSessionInfoResponse>(new GetWarSessionInfoRequest(), r => got = r.info, (c, e) => { code = c; error = e; });
            Assert.Null(got);
            Assert.Equal(GCloudErrorCode.UNKNOW_ERROR, code);
            Assert.Equal("no war session", error);

            GCloudServer.WarSession = new WarSessionInfo { session = 7, remainTime = 3600, infoShip = new[] { 2 }, infoZone = new[] { 1 } };
            GCloudClient.Send<GetWarSessionInfoResponse>(new GetWarSessionInfoRequest(), r => got = r.info, (c, e) => code = c);
            Assert.Equal(7, got.session);
            Assert.Equal(3600, got.remainTime);
        }
    }
}
