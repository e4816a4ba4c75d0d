/*
 * Checks the tutorial steps across the first battle and the main menu. Progress is read through
 * PlayerDataManager.GetStateTutorial, and finished steps are preloaded with SaveDone, which writes
 * the same per-step preference keys. The tests click the circled targets in step order and check
 * each step's state along the way. They also check that completed steps are never shown again.
 */
using System;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TutorialTests : IDisposable
    {
        readonly World world = new World();

        public void Dispose() { world.Dispose(); }

        TutorialController Tutorial { get { return UnityEngine.Object.FindObjectOfType<TutorialController>(); } }

        void StartLevel()
        {
            world.Start();
            world.Click("BtnPlayNow");
            world.Wait(1.5f);
            world.Click("BtnTapToStart");
        }

        [Fact]
        public void NewPlayerIsShownTheMoveHandOnTheShipTheFirstTouchSavesItThenTheBombCircleTheBombSavesThatAndNeitherShowsAgain()
        {
            StartLevel();
            Assert.True(world.Shown("TutHand"));
            // The move hand is placed exactly on the ship.
            Assert.Equal(Singleton<GameController>.Instance.shipController.transform.position, world.Find<Transform>("TutHand").position);
            // The first touch completes the move step, and the bomb step then circles BtnBomb.
            world.Player.Execute("touch 540 1500");
            Assert.Equal(TutorialState.DONE, State(StepTut.TutMoveShip));
            AssertCircleOn("BtnBomb");
            world.Click("BtnBomb");
            Assert.Equal(TutorialState.DONE, State(StepTut.TutUseBomb));
            Assert.False(world.Shown("TutorialView"));

            // The level restarts after EngineHost.Reset. The final check relies on the saved
            // tutorial states surviving that reset.
            EngineHost.Reset();
            StartLevel();
            Assert.False(world.Shown("TutorialView"));
        }
    
        static void SaveDone(params StepTut[] steps)
        {
            // The key is "state_tutorial_" followed by the step's numeric value, so State must
            // read back what this writes.
            foreach (var step in steps) PlayerPrefs.SetInt("state_tutorial_" + (int)step, TutorialState.DONE);
        }

        static int State(StepTut step) { return Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)step); }

        void AssertCircleOn(string target)
        {
            Assert.True(world.Shown("TutCircle"));
            // The circle has to sit exactly at the target's position, not just be visible.
            Assert.Equal(world.Find<Transform>(target).position, world.Find<Transform>("TutCircle").position);
        }

        [Fact]
        public void MenuStepsShowInStepOrderTheLevelTwoStepStaysInProgressUntilPlayIsClicked()
        {
            SaveDone(StepTut.TutMoveShip, StepTut.TutUseBomb);
            world.OpenMainMenu();
            AssertCircleOn("BtnLevel1");
            world.Click("BtnLevel1");
            AssertCircleOn("BtnLevel2");
            world.Click("BtnLevel2");
            // The level-two step stays IN_PROGRESS after its button is clicked and becomes DONE
            // only together with the Play step.
            Assert.Equal(TutorialState.IN_PROGRESS, State(StepTut.TutGoLevel2));
            AssertCircleOn("BtnPlay");
            world.Click("BtnPlay");
            Assert.Equal(TutorialState.DONE, State(StepTut.TutClickPlay));
            Assert.Equal(TutorialState.DONE, State(StepTut.TutGoLevel2));
            world.Wait(1.5f);
            Assert.Equal("GamePlay", world.Scene);
            // Play opens GamePlay on level 2, the level chosen during the tutorial.
            Assert.Equal(2, Singleton<GameController>.Instance.levelController.level);
        }

        [Fact]
        public void DoneStepsAreSkippedBackIsTheMainMenuStepAndTheWeaponStepsWaitForAWeapon()
        {
            // With these six steps done, the first pending step is the main-menu one, so the
            // circle starts on BtnMainMenu.
            SaveDone(StepTut.TutMoveShip, StepTut.TutUseBomb, StepTut.TutGoMapLoaderLvl1, StepTut.TutGoLevel2, StepTut.TutClickPlay, StepTut.TutGoMapLoaderLvl2);
            world.OpenMainMenu();
            AssertCircleOn("BtnMainMenu");
            world.Click("BtnAircraft");
            // Clicking the aircraft button early must not start its step while another step is
            // pending.
            Assert.NotEqual(TutorialState.IN_PROGRESS, State(StepTut.TutGoMainAircraft));
            world.Key(KeyCode.Escape);
            // During that step Escape completes it without opening the exit dialog.
            Assert.Equal(TutorialState.DONE, State(StepTut.TutGoMainMenu));
            Assert.False(world.Shown("DialogBehaviour"));
            AssertCircleOn("BtnAircraft");
            world.Click("BtnAircraft");
            AssertCircleOn("BtnUpgradeShip");
            world.Click("BtnUpgradeShip");
            Assert.Equal(TutorialState.DONE, State(StepTut.TutGoMainAircraft));
            Assert.False(world.Shown("TutorialView"));
        }
    }
}
