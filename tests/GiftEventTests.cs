/*
 * Tests the main menu's online rewards, the event banner countdown and CountDownTimer by running
 * World's simulated clock forward and reading UI texts and sprites. Text and Sprite look up a
 * named object and return its label text or its image's sprite name. The timer test sets the
 * global Time.timeScale to 0, so Dispose puts it back to 1 for the tests that follow.
 */
using System;
using System.Collections.Generic;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class GiftEventTests : IDisposable
    {
        readonly World world = new World();

        public void Dispose() { Time.timeScale = 1f; world.Dispose(); }

        string Text(string name) { return world.Find<Text>(name).text; }

        string Sprite(string row, string image)
        {
            return world.Find<Transform>(row).Find(image).GetComponent<Image>().sprite.name;
        }

        [Fact]
        public void OnlineRewardIsClaimedWhenDueAndCountedAsAGiftThenTheNextCountsDown()
        {
            world.OpenMainMenu();
            Assert.True(world.Shown("ToClaimNut"));
            // The first reward is not yet due, so the claim click is refused with a non-empty
            // result.
            Assert.NotEqual("", Play.Player.Click("BtnClaimNut"));
            Assert.Equal("00:01:00", world.Find<Transform>("OnlineRewardNut").Find("TxtTime").GetComponent<Text>().text);

            // 61 s passes the one-minute wait shown above, making the Nut reward, and also the Gas
            // one, claimable.
            world.Wait(61f);
            Assert.True(world.Shown("RewardReady"));
            Assert.True(world.Shown("ToClaimGas"));
            world.Click("BtnClaimNut");
            Assert.True(world.Shown("ClaimedNut"));
            Assert.False(world.Shown("BtnClaimNut"));
            Assert.Equal("reward_claimed_Nut", Sprite("OnlineRewardNut", "Icon"));
            // Claiming is stored per reward index in prefs.
            Assert.True(PlayerPrefs.GetInt("claimed_online_reward_0") == 1);

            world.Wait(1f);
            Assert.False(world.Shown("RewardReady"));
            // The next reward's countdown is already in the fifty-second range one second after
            // the claim.
            Assert.StartsWith("00:00:5", Text("TxtTimeReward"));

            world.Click("BtnGifts");
            // The claimed Nut shows up in the gift list with a quantity of 5.
            Assert.Equal("x5", world.Find<Transform>("GiftNut").Find("TxtQuantity").GetComponent<Text>().text);
            Assert.Equal("gift" + (int)TypeGift.Nut, Sprite("GiftNut", "ImgIcon"));
        }

        [Fact]
        public void EventBannerCountsDownAndTurnsFromIncomingToActiveToEnded()
        {
            world.OpenMainMenu();
            Func<string> banner = () => Sprite("ElementBannerEvent(Clone)", "ImgBanner");
            // The time is the part after ": ", parsed as a TimeSpan.
            Func<TimeSpan> left = () => TimeSpan.Parse(Text("TxtTimeBanner").Split(": ")[1]);
            Assert.StartsWith("Comming: ", Text("TxtTimeBanner"));
            Assert.Equal("banner_Halloween", banner());
            Assert.False(world.Shown("TxtNoEvent"));

            // Waiting out EventIncoming turns the banner from incoming to active, with an "End In:
            // " countdown.
            world.Wait(Play.GiftEventScene.EventIncoming);
            Assert.StartsWith("End In: ", Text("TxtTimeBanner"));
            var active = left();
            world.Wait(2f);
            // The active countdown drops by exactly the 2 s waited.
            Assert.Equal(active - TimeSpan.FromSeconds(2), left());
            Assert.Equal("banner_Halloween", banner());

            // After EventActive the banner reads Ended and its sprite switches to the _ended
            // variant.
            world.Wait(Play.GiftEventScene.EventActive);
            Assert.Equal("Ended", Text("TxtTimeBanner"));
            Assert.Equal("banner_Halloween_ended", banner());
        }

        [Theory]
        [InlineData("Coin", "coin", 500)]
        [InlineData("Diamond", "diamond", 20)]
        [InlineData("Gear", "gifts", 3)]
        public void ClaimGivesTheRowsItemAndFliesItToItsPlace(string type, string key, int amount)
        {
            // The profile starts with 2 Gears, so a Gear claim of 3 must raise the first gift
            // entry to 5.
            PlayerPrefs.SetString("gifts", "[{\"type\":" + (int)TypeGift.Gear + ",\"count\":2}]");
            world.OpenMainMenu();
            world.Find<ElementOnlineReward>("OnlineReward" + type).SetInfo(600);
            world.Click("BtnClaim" + type);
            if (key == "gifts")
            {
                // Gear goes into the profile's gift list; Coin and Diamond go into their own
                // prefs.
                Assert.Equal(2 + amount, world.Find<Transform>("GameManager").GetComponent<GameManager>().profileUser.GetGifts()[0].count);
            }
            else
            {
                Assert.Equal(amount, PlayerPrefs.GetInt(key));
            }
            world.Wait(0.1f);
            // The flying item is shown 0.1 s after the claim and gone 1 s later.
            Assert.True(world.Shown("MoveItem" + type));
            world.Wait(1f);
            Assert.False(world.Shown("MoveItem" + type));
        }

        [Fact]
        public void CountDownTimerTicksOnRealTimeAndTimesOutOnce()
        {
            var timer = new GameObject("Timer").AddComponent<CountDownTimer>();
            int ticks = 0, timeouts = 0;
            timer.SetTickCallback(() => ticks++);
            timer.SetTimeOutCallback(() => timeouts++);
            timer.StartCount(3);
            // With timeScale 0, any ticks must come from real time.
            Time.timeScale = 0f;
            world.Wait(1.5f);
            Assert.Equal(1, ticks);
            // 1.5 s into a 3-second count: one tick and 2 seconds left.
            Assert.Equal(2, timer.getCountDownTime());
            timer.StartCount(10);
            world.Wait(3f);
            // ticks and timeouts are running totals that carry over restarts; after these 3 s
            // there are three ticks and exactly one timeout.
            Assert.Equal(3, ticks);
            Assert.Equal(1, timeouts);
            timer.StartCount(1);
            world.Wait(1.1f);
            Assert.Equal(2, timeouts);
            // With no tick callback, the count still times out.
            timer.SetTickCallback(null);
            timer.StartCount(1);
            world.Wait(1.1f);
            Assert.Equal(3, timeouts);
        }
    }
}
