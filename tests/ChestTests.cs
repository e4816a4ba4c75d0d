/*
 * Exercises the chest panel's four ways to open a chest: free openings, diamonds, a rewarded video
 * and keys. It also checks the reel that spins to reveal the reward. Each test sets up prefs with
 * OpenChestPanel, clicks an open button and then waits out the spin in simulated time before
 * reading the reel or slots. Gifts and GiftTotal read the rewards back from the gift_ prefs for
 * every GiftCodeType, so each assertion compares against the stored profile. Dispose restores the
 * shared AdsManager flags, because two tests change them.
 */
using System;
using System.Linq;
using AlroRex.Sdk.Services.Manager;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ChestTests : IDisposable
    {
        readonly World world = new World();

        public void Dispose()
        {
            // AdsManager lives on the SdkManager singleton and outlives the world, so its flags
            // are reset here.
            SdkManager.Instance.AdsManager.Watched = false;
            SdkManager.Instance.AdsManager.Loaded = true;
            world.Dispose();
        }

        void OpenChestPanel(int diamond, bool videoWaiting = true)
        {
            PlayerPrefs.SetInt("level_reached", 2);
            PlayerPrefs.SetInt("diamond", diamond);
            // Writing the current time as the last video opening means the video option is not
            // offered. The tests then go through the free or diamond route; the video tests pass
            // false.
            if (videoWaiting) PlayerPrefs.SetString("time_video_open_chest_rare", DateTime.Now.ToString());
            world.Start();
            world.Wait(1.7f);
            world.Click("BtnChest");
            world.Wait(0.2f);
        }

        static GiftCodeType[] Gifts()
        {
            // Only gift types with a positive stored count are returned, so one opening from an
            // empty profile yields exactly one entry.
            return ((GiftCodeType[])Enum.GetValues(typeof(GiftCodeType))).Where(t => PlayerPrefs.GetInt("gift_" + t) > 0).ToArray();
        }

        static int GiftTotal()
        {
            return ((GiftCodeType[])Enum.GetValues(typeof(GiftCodeType))).Sum(t => PlayerPrefs.GetInt("gift_" + t));
        }

        [Fact]
        public void OneChestForDiamondsSpinsBlocksCloseAndBackAndStopsOnTheRewardTheProfileHolds()
        {
            OpenChestPanel(100);
            world.Click("BtnOneChest");
            world.Wait(1f);
            // One chest costs 30 diamonds: 100 → 70.
            Assert.Equal(70, PlayerPrefs.GetInt("diamond"));
            var gift = Assert.Single(Gifts());
            Assert.False(world.Find<Button>("BtnCloseOpenChest").interactable);
            // During the spin the close button and the back action are both blocked.
            Assert.True(Singleton<GameManager>.Instance.isNoBack);

            world.Wait(25f);
            var content = world.Find<EnhancedScroller>("OpenChestReel").GetComponent<ScrollRect>().content;
            // The winning cell is the active dataIndex-0 cell whose x, measured in the content
            // frame, is 200 within 1 unit. Single fails if none or several match.
            var stop = UnityEngine.Object.FindObjectsOfType<ElementItemChest>().Single(c => c.active && c.dataIndex == 0 && c.transform.parent == content
                && Mathf.Abs(c.transform.localPosition.x + content.localPosition.x - 200f) < 1f);
            Assert.Equal("gift_" + gift, stop.imgIcon.sprite.name);
            Assert.Equal("x" + PlayerPrefs.GetInt("gift_" + gift), stop.txtQuanity.text);

            Assert.False(Singleton<GameManager>.Instance.isNoBack);
            world.Click("BtnCloseOpenChest");
            Assert.False(world.Shown("PopupOpenChest"));
            world.Click("BtnBackChest");
            Assert.False(world.Shown("PanelChest"));
            // Closing the popup and then the panel must leave GameManager's close stack empty.
            Assert.Empty(Singleton<GameManager>.Instance.m_objectCloseStack);
        }

        [Fact]
        public void FreeOpeningsCountDownBeforeDiamondsAndTooFewDiamondsSpendNothing()
        {
            PlayerPrefs.SetInt("free_open_chest_0", 2);
            OpenChestPanel(40);
            // Free openings are used before diamonds, and the label shows how many remain.
            Assert.Equal("Free (x2)", world.Find<Text>("TxtFreeOneChest").text);
            world.Click("BtnOneChest");
            world.Wait(0.5f);
            Assert.Equal(1, PlayerPrefs.GetInt("free_open_chest_0"));
            Assert.Equal("Free (x1)", world.Find<Text>("TxtFreeOneChest").text);
            // A free opening leaves the 40 diamonds untouched.
            Assert.Equal(40, PlayerPrefs.GetInt("diamond"));
            Assert.Single(Gifts());

            world.Wait(25f);
            world.Click("BtnCloseOpenChest");
            world.Click("BtnOneChest");
            world.Wait(25f);
            world.Click("BtnCloseOpenChest");
            Assert.Equal(0, PlayerPrefs.GetInt("free_open_chest_0"));
            Assert.True(world.Shown("DiamondOneChest"));

            world.Click("BtnOneChest");
            // With no free openings left, one chest takes 30 of the 40 diamonds, leaving 10.
            Assert.Equal(10, PlayerPrefs.GetInt("diamond"));
            world.Wait(25f);
            world.Click("BtnCloseOpenChest");
            // The gift total is taken before the failed attempt so that attempt can be shown to
            // grant nothing.
            int gifts = GiftTotal();
            world.Click("BtnOneChest");
            world.Wait(1f);
            // 10 diamonds are fewer than 30, so the not-enough panel opens instead of the reel,
            // and no diamonds or gifts change.
            Assert.True(world.Shown("PanelNotEnoughDiamond"));
            Assert.False(world.Shown("PopupOpenChest"));
            Assert.Equal(10, PlayerPrefs.GetInt("diamond"));
            Assert.Equal(gifts, GiftTotal());
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheVideoOpeningGivesAChestOnlyWhenTheVideoIsWatched(bool watched)
        {
            SdkManager.Instance.AdsManager.Watched = watched;
            OpenChestPanel(0, false);
            Assert.True(world.Shown("VideoOneChest"));
            world.Click("BtnOneChest");
            world.Wait(1f);
            // Popup, reward and the switch to the diamond option all follow whether the video was
            // watched.
            Assert.Equal(watched, world.Shown("PopupOpenChest"));
            Assert.Equal(watched ? 1 : 0, Gifts().Length);
            Assert.Equal(watched, world.Shown("DiamondOneChest"));
        }

        [Fact]
        public void WithNoVideoLoadedTheNetworkDialogShowsAndNoWaitStarts()
        {
            SdkManager.Instance.AdsManager.Loaded = false;
            OpenChestPanel(0, false);
            world.Click("BtnOneChest");
            world.Wait(0.5f);
            Assert.True(world.Shown("DialogBehaviour"));
            Assert.False(world.Shown("PopupOpenChest"));
            // With no video loaded, no timestamp for a video wait is written.
            Assert.Equal("", PlayerPrefs.GetString("time_video_open_chest_rare"));
        }

        [Fact]
        public void TenChestsRevealTenRewardsIntoTheirSlots()
        {
            OpenChestPanel(300);
            Assert.Equal("x10", world.Find<Text>("TxtNumChest").text);
            world.Click("BtnTenChest");
            world.Wait(1f);
            // Ten chests cost all 300 diamonds.
            Assert.Equal(0, PlayerPrefs.GetInt("diamond"));
            world.Wait(45f);
            var slots = Enumerable.Range(0, 10).Select(i => world.Find<ElementItemChestView>("Slot" + i)).ToArray();
            // Every slot must be filled after 45 s; the failure message names the slot and the
            // remaining diamonds.
            Assert.All(slots, s => Assert.True(s.content.activeSelf, s.name + " " + PlayerPrefs.GetInt("diamond")));
            // Slot labels look like "x3"; Substring(1) drops the x, and the sum must equal the
            // whole stored gift count.
            Assert.Equal(GiftTotal(), slots.Sum(s => int.Parse(s.txtQuanity.text.Substring(1))));
            Assert.True(world.Find<Button>("BtnCloseOpenChest").interactable);
        }

        [Fact]
        public void TheSpecialChestTakesTwentyKeysAndSpinsItsOwnTwentyFourCells()
        {
            PlayerPrefs.SetInt("key_chest", 20);
            OpenChestPanel(0);
            Assert.True(world.Shown("EnoughKey"));
            world.Click("BtnSpecialChest");
            world.Wait(1f);
            Assert.Equal(0, PlayerPrefs.GetInt("key_chest"));
            var popup = world.Find<UIOpenChestController>("PopupOpenChest");
            // The special chest's reel has 24 cells; GetNumberOfCells is given null here.
            Assert.Equal(24, popup.GetNumberOfCells(null));
            Assert.False(world.Shown("BtnOpenOneAgain"));
            world.Wait(25f);
            Assert.Single(Gifts());
            Assert.True(world.Find<Button>("BtnCloseOpenChest").interactable);
            // With the keys spent, a second special opening is refused, so Click returns a
            // non-empty result.
            Assert.NotEqual("", Play.Player.Click("BtnSpecialChest"));
        }
    }
}
