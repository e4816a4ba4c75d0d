/*
 * Plays a PVP War battle to its end and checks the victory panel, the rewards, the skin bonus, and
 * the ship popup. The battle setup turns off item drops so the coin totals are predictable, then
 * waits long enough for the battle to finish. The coin numbers combine match coins with zone
 * coins: 18 + 100 gives the +118 shown.
 */
using System;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class WarTests : IDisposable
    {
        readonly World world = new World();

        public void Dispose() { world.Dispose(); }

        string Text(string parent)
        {
            // Passing true includes inactive children, so the reward label is found even while its
            // object is hidden.
            return world.Find<Transform>(parent).GetComponentInChildren<Text>(true).text;
        }

        void WinWarBattle()
        {
            // The mode is stored before Start so the battle runs as PVP War.
            PlayerPrefs.SetInt("game_mode_select", (int)GameMode.PVP_War);
            world.Start();
            world.Click("BtnPlayNow");
            world.Wait(1.5f);
            // The drop rate is set to zero and the first wave's item list of level 1 is cleared,
            // so no picked-up items change the coin count.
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
            // The total adds the 18 match coins to the 100 zone coins, and that same total is
            // saved as coin.
            Assert.Equal("+118", world.Find<Text>("TxtCurrentCoin").text);
            Assert.Equal(5, PlayerPrefs.GetInt("war_medal"));
            Assert.Equal(118, PlayerPrefs.GetInt("coin"));
            Assert.True(world.Shown("RewardGroup"));

            world.Click("BtnHome");
            world.Wait(3f);
            Assert.Equal("MainMenu", world.Scene);
            // Home returns to MainMenu with the lobby set to PVP War.
            Assert.Equal(TypeModeLobby.PVPWar, Singleton<GameManager>.Instance.typeModeLobby);
        }

        [Fact]
        public void AnOwnedSkinAddsATenthToTheZoneCoinsAndToTheMatchCoinsOnceAsCreditedAndAHigherBestScoreStays()
        {
            PlayerPrefs.SetInt("best_score_" + (int)GameMode.PVP_War, 500);
            PlayerPrefs.SetInt("game_mode_select", (int)GameMode.PVP_War);
            world.Start();
            world.Click("BtnPlayNow");
            world.Wait(1.5f);
            // Setting idSkin to a nonzero value before the battle applies the owned-skin bonus.
            Singleton<GameController>.Instance.shipController.idSkin = 1;
            Singleton<GameController>.Instance.itemController.percentDrop = 0;
            Singleton<GameController>.Instance.GetLevel(1).listPath[0].infoWave.enemy.listItem.Clear();
            world.Click("BtnTapToStart");
            world.Wait(14f);
            // 18 match coins and 100 zone coins, each with its tenth, truncated: 19 + 110.
            Assert.Equal("x110", Text("RewardCoin"));
            Assert.Equal("+129", world.Find<Text>("TxtCurrentCoin").text);
            Assert.Equal(129, PlayerPrefs.GetInt("coin"));
            // The saved best score of 500 is higher than this battle's score, so it is still
            // shown.
            Assert.Equal("500", world.Find<Text>("TxtBestScore").text);
        }

        [Fact]
        public void TheShipPopupNamesTheShipNeededAndItsButtonsCloseIt()
        {
            WinWarBattle();
            var popup = War_PopupShip.Instance;
            // The ship type is set before Show, so the texts and icon come from listPlayerData[1].
            popup.SetShipType(1);
            popup.Show(true);
            var ship = Singleton<GameManager>.Instance.dataLevelPlayer.listPlayerData[1];
            Assert.Equal(ship.name, world.Find<Text>("TxtShip").text);
            Assert.Equal("You need the " + ship.name + " ship.", world.Find<Text>("TxtInform").text);
            Assert.Same(ship.icon, world.Find<Image>("ImgShip").sprite);
            // Both BtnOk and BtnExit close the popup, so it is shown again before the second
            // button is tried.
            world.Click("BtnOk");
            Assert.False(world.Shown("War_PopupShip"));
            popup.Show(true);
            world.Click("BtnExit");
            Assert.False(world.Shown("War_PopupShip"));
        }
    }
}
