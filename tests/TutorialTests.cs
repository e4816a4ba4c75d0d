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
        public void NewPlayerIsShownTheMoveHandOnTheShipTheFirstTouchSavesItAndItIsNotShownAgain()
        {
            StartLevel();
            Assert.True(world.Shown("TutHand"));
            Assert.Equal(Singleton<GameController>.Instance.shipController.transform.position, world.Find<Transform>("TutHand").position);
            world.Player.Execute("touch 540 1500");
            Assert.False(world.Shown("TutorialView"));
            Assert.Equal(TutorialState.DONE, Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutMoveShip));

            EngineHost.Reset();
            StartLevel();
            Assert.False(world.Shown("TutHand"));
        }
    }
}
