/*
 * Covers the start screen: first launch versus returning player, cloud sync through device and
 * Facebook login, and the Escape key handling driven by GameManager's close stack. The login
 * helpers are static test hooks that have to be set before world.Start. An error result leaves
 * state unchanged, and a success leads to a Sync/Keep dialog. The Escape tests push actions onto
 * m_objectCloseStack and count how often they run.
 */
using System;
using AlroRex.Sdk.Utility;
using PlayFab;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StartScreenTests : IDisposable
    {
        readonly World world = new World();

        public void Dispose() { world.Dispose(); }

        [Fact]
        public void FirstLaunchShowsThePlayMenuAndPlayNowGoesThroughLoadingIntoLevelPlay()
        {
            world.Start();
            // With no level_reached saved, the play menu is shown at once without the loading bar.
            Assert.True(world.Shown("BtnPlayNow"));
            Assert.False(world.Shown("UILoading"));

            world.Click("BtnPlayNow");
            world.Wait(0.6f);
            // Play Now goes through the Loading scene first and reaches GamePlay only after the
            // second wait.
            Assert.Equal("Loading", world.Scene);
            world.Wait(0.6f);
            Assert.Equal("GamePlay", world.Scene);
        }

        [Fact]
        public void ReturningPlayerSeesTheFillBarRunToOneBeforeTheMainMenu()
        {
            // A saved level above the first turns on the fill-bar path, and UIPlay stays hidden.
            PlayerPrefs.SetInt("level_reached", 2);
            world.Start();
            var fill = world.Find<Image>("FillBar");
            Assert.False(world.Shown("UIPlay"));

            world.Wait(1f);
            // Partway through, the bar is strictly between empty and full, and the scene has not
            // changed yet.
            Assert.InRange(fill.fillAmount, 0.1f, 0.97f);
            Assert.Equal("StartScreen", world.Scene);

            world.Wait(0.55f);
            // The bar has to reach exactly 1 before the switch to MainMenu, which happens only
            // after a further short wait.
            Assert.Equal(1f, fill.fillAmount);
            world.Wait(0.1f);
            Assert.Equal("MainMenu", world.Scene);
        }

        [Fact]
        public void DeviceSyncAsksSyncOrKeepAndSyncWritesTheCloudDataAndClearsTheFirstLoginFlag()
        {
            // A null error means the device login succeeds, and CloudData supplies the value that
            // Sync is expected to copy.
            PlayfabHelper.Server = id => null;
            PlayfabHelper.CloudData["level_reached"] = 7;
            world.Start();

            world.Click("BtnDevice");
            // The waiting canvas covers the login while it runs and is gone once the dialog
            // appears.
            Assert.True(world.Shown("WaitingCanvas"));
            world.Wait(0.8f);
            Assert.False(world.Shown("WaitingCanvas"));
            Assert.Equal("Sync", world.Find<Button>("BtnYes").GetComponentInChildren<Text>().text);
            Assert.Equal("Keep", world.Find<Button>("BtnNo").GetComponentInChildren<Text>().text);

            world.Click("BtnYes");
            Assert.False(world.Shown("DialogBehaviour"));
            // Sync copies the cloud value into PlayerPrefs and clears the first-login flag.
            Assert.Equal(7, PlayerPrefs.GetInt("level_reached"));
            Assert.False(Singleton<GameManager>.Instance.isSyncFirstLogin);
        }

        [Fact]
        public void KeepClosesTheDialogAndChangesNothing()
        {
            PlayfabHelper.Server = id => null;
            PlayfabHelper.CloudData["level_reached"] = 7;
            world.Start();
            world.Click("BtnDevice");
            world.Wait(0.8f);

            world.Click("BtnNo");
            Assert.False(world.Shown("DialogBehaviour"));
            // The default of 1 makes the check pass whether level_reached was never written or was
            // written as 1. Either way, the cloud value 7 was not applied.
            Assert.Equal(1, PlayerPrefs.GetInt("level_reached", 1));
            Assert.True(Singleton<GameManager>.Instance.isSyncFirstLogin);
        }

        [Fact]
        public void FacebookSyncAsksSyncOrKeepAfterItsLogin()
        {
            AlroRex.Sdk.Helper.FacebookHelper.Server = () => true;
            world.Start();
            world.Click("BtnSyncFacebook");
            world.Wait(0.8f);
            Assert.False(world.Shown("WaitingCanvas"));
            Assert.Equal("Sync", world.Find<Button>("BtnYes").GetComponentInChildren<Text>().text);
        }

        [Fact]
        public void AFailedLoginOnlyHidesTheWaitingCanvas()
        {
            // Any PlayFabError makes the login fail. The only visible effect is that the waiting
            // canvas hides, and the first-login flag stays set.
            PlayfabHelper.Server = id => new PlayFabError { Error = PlayFabErrorCode.AccountNotFound };
            world.Start();

            world.Click("BtnDevice");
            world.Wait(0.8f);
            Assert.False(world.Shown("WaitingCanvas"));
            Assert.False(world.Shown("DialogBehaviour"));
            Assert.True(Singleton<GameManager>.Instance.isSyncFirstLogin);
        }

        [Fact]
        public void BackShowsTheExitDialogWhenTheCloseStackIsEmptyAndThenClosesIt()
        {
            world.Start();
            // With an empty close stack, Escape opens the exit dialog, and a second Escape closes
            // it and leaves the stack empty again.
            world.Key(KeyCode.Escape);
            Assert.True(world.Shown("DialogBehaviour"));
            Assert.Equal("Do you want to exit the game?", world.Find<Text>("TxtContent").text);

            world.Key(KeyCode.Escape);
            Assert.False(world.Shown("DialogBehaviour"));
            Assert.Empty(Singleton<GameManager>.Instance.m_objectCloseStack);
        }

        [Fact]
        public void BackRunsTheTopOfTheCloseStackAndKeepsItThere()
        {
            world.Start();
            int runs = 0;
            // The pushed action is run on every Escape but not popped, so two presses give two
            // runs and the stack still holds one entry.
            Singleton<GameManager>.Instance.m_objectCloseStack.Push(() => runs++);

            world.Key(KeyCode.Escape);
            world.Key(KeyCode.Escape);
            Assert.Equal(2, runs);
            Assert.Single(Singleton<GameManager>.Instance.m_objectCloseStack);
            Assert.False(world.Shown("DialogBehaviour"));
        }

        [Fact]
        public void BackDoesNothingWhileWaitingOrWhenNoBackIsSet()
        {
            world.Start();
            int runs = 0;
            Singleton<GameManager>.Instance.m_objectCloseStack.Push(() => runs++);

            // Escape is ignored while the waiting canvas is shown and also while isNoBack is set.
            SingletonUICanvas<WaitingCanvas>.Instance.Show();
            world.Key(KeyCode.Escape);
            SingletonUICanvas<WaitingCanvas>.Instance.Hide();
            // The short wait lets the hide finish before isNoBack is tested on its own.
            world.Wait(0.3f);
            Singleton<GameManager>.Instance.isNoBack = true;
            world.Key(KeyCode.Escape);
            Assert.Equal(0, runs);
        }
    }
}
