/*
 * Drives the gameplay scene through a test World that clicks named buttons, advances time with
 * Wait, and reports the loaded scene and which objects are shown. xUnit builds a new class
 * instance for each test, so every test gets its own World, and Dispose tears it down. Play tests
 * must call StartLevel first: it goes from launch into GamePlay and taps start. State checks
 * compare the name of the GameFSM's current state with the GameState enum name. The tests cover
 * waves and the win screen, the resume countdown, diamond and video backups, loss of network,
 * endless-mode HP growth and the daily boss reset.
 */
using System;
using AlroRex.Sdk.Services.Manager;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LevelPlayTests : IDisposable
    {
        readonly World world = new World();

        public void Dispose() { world.Dispose(); }

        GameController Game { get { return Singleton<GameController>.Instance; } }

        /// <summary>
        /// The FSM keeps its state name as a string, so the enum's ToString must match it exactly
        /// or this returns false.
        /// </summary>
        bool InState(GameState state)
        {
            return Game.fsmController.GameFSM.currentState.name == state.ToString();
        }

        /// <summary>
        /// The scene is asserted before the tap so that a failed load stops here. Otherwise the
        /// test would fail later on a missing BtnTapToStart. The 1.5 s wait gives GamePlay time to
        /// load.
        /// </summary>
        void StartLevel()
        {
            world.Start();
            world.Click("BtnPlayNow");
            world.Wait(1.5f);
            Assert.Equal("GamePlay", world.Scene);
            world.Click("BtnTapToStart");
        }

        /// <summary>
        /// The hit is ten times max HP, so it stays lethal even when passives shrink incoming
        /// damage.
        /// </summary>
        void KillShip()
        {
            Game.shipController.HP(Game.shipController.maxHp * 10);
        }

        [Fact]
        public void TapStartsTheLevelWavesFlyTheirPathsAndClearingItShowsTheWinThenReplayReloads()
        {
            StartLevel();
            // With zero damage the player's bullets cannot kill enemies, so the enemy counts below
            // change only through the test's own calls.
            Game.shipController.Damage = 0;
            Assert.True(InState(GameState.InGame));
            world.Wait(1f);
            // One second in, the first wave holds three enemies.
            Assert.Equal(3, Game.listEnemy.Count);
            var enemy = Game.listEnemy[0].transform;
            var before = enemy.position;
            world.Wait(0.5f);
            // Enemies fly their path downward, so y falls over the half second.
            Assert.True(enemy.position.y < before.y);

            // A bomb hit of 10 removes this enemy from listEnemy at once, which leaves 2.
            Game.listEnemy[0].CollisionBomb(10);
            Assert.Equal(2, Game.listEnemy.Count);
            // After 12 s the rest have left the list. An empty list ends the level with UIWin and
            // saves level_reached as 2.
            world.Wait(12f);
            Assert.Empty(Game.listEnemy);
            Assert.True(world.Shown("UIWin"));
            Assert.Equal(2, PlayerPrefs.GetInt("level_reached"));

            // Replay reloads the level to its tap-to-start screen within 0.1 s.
            world.Click("BtnReplay");
            world.Wait(0.1f);
            Assert.True(world.Shown("BtnTapToStart"));
            Assert.False(world.Shown("UIWin"));
        }

        [Fact]
        public void ResumeCountsDownThreeRealSecondsWithTimeStopped()
        {
            StartLevel();
            world.Click("BtnPause");
            // Pause stops scaled time entirely.
            Assert.Equal(0f, Time.timeScale);
            Assert.True(world.Shown("PausePanel"));

            world.Click("BtnResume");
            Assert.False(world.Shown("PausePanel"));
            // The countdown runs on real time while timeScale stays 0. It shows 2 at 1.5 s, so it
            // counted down from 3.
            world.Wait(1.5f);
            Assert.Equal("2", world.Find<Text>("TxtCountDown").text);
            world.Wait(1.4f);
            // At 2.9 s the game is still in PrepareResume with time stopped. By 3.1 s it is InGame
            // with timeScale back at 1.
            Assert.True(InState(GameState.PrepareResume));
            Assert.Equal(0f, Time.timeScale);
            world.Wait(0.2f);
            Assert.True(InState(GameState.InGame));
            Assert.Equal(1f, Time.timeScale);
            Assert.True(world.Shown("BtnPause"));
        }

        [Fact]
        public void DiamondBackupNeedsTheDiamondsThenRevivesAtTheBottomWithAShield()
        {
            StartLevel();
            KillShip();
            Assert.True(world.Shown("NeedBackupPanel"));
            // The backup panel shows 3 backups remaining and a price of 10 diamonds.
            Assert.Equal("3/3", world.Find<Text>("TxtRemainBackup").text);
            Assert.Equal("10", world.Find<Text>("TxtNumberDiamond").text);

            // With too few diamonds the click opens NotEnoughDiamondsPanel and uses no backup.
            world.Click("BtnContinueDiamond");
            Assert.True(world.Shown("NotEnoughDiamondsPanel"));
            Assert.Equal("10", world.Find<Text>("TxtDiamond").text);
            Assert.Equal(0, Game.numberBackup);

            // With 15 added, the second click spends 10, leaving 5, and counts one backup.
            Singleton<GameManager>.Instance.profileUser.AddDiamond(15, "test", false);
            world.Click("BtnContinueDiamond");
            Assert.Equal(5, Singleton<GameManager>.Instance.profileUser.GetDiamond());
            Assert.Equal(1, Game.numberBackup);
            Assert.False(world.Shown("NeedBackupPanel"));
            Assert.True(InState(GameState.PrepareRevive));
            Assert.True(world.Shown("ShieldRivive"));
            // The diamond revive restores full HP and shows a shield. After 3.1 s the ship is back
            // InGame near y = -3.
            Assert.Equal(Game.shipController.maxHp, Game.shipController.currentHp);
            world.Wait(3.1f);
            Assert.True(InState(GameState.InGame));
            Assert.InRange(Game.shipController.transform.position.y, -3.1f, -2.9f);
            // The revive shield still holds, so even a lethal hit leaves HP above zero.
            KillShip();
            Assert.True(Game.shipController.currentHp > 0);
        }

        [Fact]
        public void VideoBackupRevivesOnlyWhenWatchedAndTheOfferTimesOutIntoGameOver()
        {
            // The ad is loaded but not watched, so the click keeps the panel open and counts no
            // backup.
            SdkManager.Instance.AdsManager.Loaded = true;
            SdkManager.Instance.AdsManager.Watched = false;
            StartLevel();
            KillShip();
            world.Click("BtnContinueVideo");
            Assert.True(world.Shown("NeedBackupPanel"));
            Assert.Equal(0, Game.numberBackup);

            // The offer times out within 5 s into the End state with UIWin showing.
            world.Wait(5f);
            Assert.False(world.Shown("NeedBackupPanel"));
            Assert.True(world.Shown("UIWin"));
            Assert.True(InState(GameState.End));
        }

        [Fact]
        public void WithNoNetworkTheVideoOfferStopsTheTimerUntilTheMessageCloses()
        {
            StartLevel();
            KillShip();
            // Reachability is restored in finally so later tests still see a network.
            Application.internetReachability = NetworkReachability.NotReachable;
            try
            {
                world.Click("BtnContinueVideo");
                // The no-network dialog stops the offer timer, so the panel is still up after 6 s.
                // Only after BtnYes closes the dialog does the timer run out into End.
                Assert.True(world.Shown("DialogBehaviour"));
                world.Wait(6f);
                Assert.True(world.Shown("NeedBackupPanel"));

                world.Click("BtnYes");
                world.Wait(6f);
                Assert.False(world.Shown("NeedBackupPanel"));
                Assert.True(InState(GameState.End));
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        [Fact]
        public void AWatchedVideoRevivesAtHalfHpAndNoBackupsLeftEndsTheGame()
        {
            SdkManager.Instance.AdsManager.Loaded = true;
            SdkManager.Instance.AdsManager.Watched = true;
            StartLevel();
            KillShip();
            world.Click("BtnContinueVideo");
            Assert.True(InState(GameState.PrepareRevive));
            // A watched video revives at half HP, for example 50 when maxHp is 100.
            Assert.Equal(Game.shipController.maxHp / 2, Game.shipController.currentHp);

            world.Wait(5.1f);
            // With backups used up to the maximum, the next death skips the offer and goes
            // straight to UIWin.
            Game.numberBackup = Game.numberBackupMax;
            KillShip();
            Assert.False(world.Shown("NeedBackupPanel"));
            Assert.True(world.Shown("UIWin"));
        }

        [Fact]
        public void EndlessRaisesEnemyHpBetweenLevelsBehindTheCloudCover()
        {
            PlayerPrefs.SetInt("game_mode_select", (int)GameMode.Endless);
            StartLevel();
            world.Wait(1f);
            Assert.Equal(10f, Game.listEnemy[0].maxHp);
            // This polls in 0.1 s steps for up to 15 s, so the test does not hang on exact wave
            // timing.
            for (int i = 0; i < 150 && !InState(GameState.MiddleChangeLevelEndless); i++) world.Wait(0.1f);
            Assert.True(InState(GameState.MiddleChangeLevelEndless));
            Assert.True(world.Shown("CloudCover"));
            // The coefficient 1 is also saved to PlayerPrefs, and no win screen appears between
            // endless levels.
            Assert.Equal(1, Singleton<GameManager>.Instance.endlessModeController.coefficientHP);
            Assert.Equal(1, PlayerPrefs.GetInt("coefficient_hp_endless"));
            Assert.False(world.Shown("UIWin"));

            // After the 4 s cloud cover, level 2 runs and enemy maxHp has gone from 10 to 11.
            world.Wait(4f);
            Assert.Equal(2, Singleton<GameManager>.Instance.profileUser.GetCurrentLevelSelect());
            Assert.True(InState(GameState.InGame));
            Assert.False(world.Shown("CloudCover"));
            world.Wait(0.5f);
            Assert.Equal(11f, Game.listEnemy[0].maxHp);
        }

        /// <summary>
        /// A login stamp one day back counts as a new day and resets boss 5 to 0, while today's
        /// stamp keeps it at 1. Boss 10 reads 0 either way, no boss-15 key is written, and the
        /// stamp is rewritten so CheckNewDay is false afterwards.
        /// </summary>
        [Theory]
        [InlineData(-1, 0)]
        [InlineData(0, 1)]
        public void BossModeLocksTheBossesOnANewDayAndReopensTheReachedOnes(int daysSinceLogin, int boss5)
        {
            PlayerPrefs.SetInt("level_reached", 12);
            PlayerPrefs.SetInt("level_boss_5", 1);
            PlayerPrefs.SetString("time_login_mode_boss", DateTime.Now.AddDays(daysSinceLogin).ToString());
            world.Start();
            world.Wait(3f);
            Assert.Equal("MainMenu", world.Scene);
            var data = Singleton<PlayerDataManager>.Instance;
            Assert.Equal(boss5, data.GetLevelBoss(5));
            Assert.Equal(0, data.GetLevelBoss(10));
            Assert.False(PlayerPrefs.HasKey("level_boss_15"));
            Assert.False(Helper.CheckNewDay(data.GetTimeLoginModeBoss()));
        }
    }
}
