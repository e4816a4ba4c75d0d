/*
 * Drives the shop screen through the World harness: each test sets saved preferences, starts the
 * game, waits, clicks UI objects by name and checks their texts, visibility and saved values.
 * OpenShop is the shared entry point and has to run before any shop row or button is looked up.
 * Without SetPaid, a purchase fails. The VIP expectations come from the diamonds bought, measured
 * against per-level thresholds.
 */
using System;
using System.Linq;
using AlroRex.Sdk.Services.Manager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ShopTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test and calls Dispose afterwards, so each test
        /// runs in a fresh World.
        /// </summary>
        readonly World world = new World();

        public void Dispose() { world.Dispose(); }

        void OpenShop()
        {
            // Written before Start so the game takes the returning-player path to the main menu,
            // where BtnShop is clicked.
            PlayerPrefs.SetInt("level_reached", 2);
            world.Start();
            world.Wait(1.7f);
            world.Click("BtnShop");
        }

        string Text(string name) { return world.Find<Text>(name).text; }

        [Fact]
        public void ShopListsThePacksAnUnpaidPurchaseGrantsNothingTheVipDetailTogglesAndTheSaleBannerShows()
        {
            OpenShop();
            world.Wait(1f);
            // StartsWith leaves the last seconds digit free, so small differences in elapsed time
            // still pass.
            Assert.StartsWith("71:59:5", Text("TxtTimeEnd"));
            Assert.Equal("Sale: 30% off Diamonds", Text("TxtDesSale"));
            Assert.Equal("-30%", Text("TxtNotiSale"));
            var row = world.Find<Transform>("ElementShopPurchase1");
            // The expected name includes a rich-text color tag, so the markup is compared as well.
            Assert.Equal("<color=#4AAAFFFF>Bag of Diamonds</color>", row.Find("TxtNamePack").GetComponent<Text>().text);
            Assert.Equal("550", row.Find("TxtNumberDiamond").GetComponent<Text>().text);
            Assert.Equal("$4.99", row.Find("TxtPrice").GetComponent<Text>().text);

            // No product was marked paid, so this exercises the failure path: no diamonds and no
            // ItemMoveDiamond effect.
            world.Click("BtnBuy1");
            world.Wait(1f);
            Assert.Equal("Purchase failed.", Text("TxtContent"));
            Assert.Equal(0, PlayerPrefs.GetInt("diamond"));
            // With nothing bought, the suggestion is the whole first VIP threshold of 100.
            Assert.Equal("Buy 100 more diamonds to reach VIP 1", Text("TxtSuggestVip"));
            Assert.False(world.Shown("ItemMoveDiamond"));

            // The same button switches between the VIP detail and the pack list, so two clicks
            // must restore the list.
            world.Click("BtnDetailVip");
            Assert.True(world.Shown("DetailVip"));
            Assert.False(world.Shown("ListShopIAP"));
            world.Click("BtnDetailVip");
            Assert.False(world.Shown("DetailVip"));
            Assert.True(world.Shown("ListShopIAP"));
            world.Click("BtnBackShop");
            Assert.False(world.Shown("ShopIAP"));
        }

        [Fact]
        public void APurchasePaidInTheTestsOwnCallGrantsDiamondsRaisesTheEventsAndRaisesTheVipLevel()
        {
            OpenShop();
            var events = new System.Collections.Generic.List<GameEvent>();
            // The delegates are kept in variables so that exactly these instances can be removed
            // later.
            EventManager.EventDelegate<EventUpdateVIP> onVip = e => events.Add(e);
            EventManager.EventDelegate<EventPurchaseDiamondSuccess> onPurchase = e => events.Add(e);
            EventManager.Instance.AddListener(onVip);
            EventManager.Instance.AddListener(onPurchase);
            InAppPurchaseManager.Instance.SetPaid("pack_diamonds2");
            world.Click("BtnBuy1");
            world.Wait(0.6f);
            // The listeners are removed before asserting because EventManager.Instance outlives
            // the test and would keep collecting events.
            EventManager.Instance.RemoveListener(onVip);
            EventManager.Instance.RemoveListener(onPurchase);

            Assert.True(events.OfType<EventPurchaseDiamondSuccess>().Single().isSucess);
            Assert.Single(events.OfType<EventUpdateVIP>());
            Assert.Equal(550, Singleton<GameManager>.Instance.profileUser.GetDiamond());
            Assert.Equal("Purchase successful!", Text("TxtContent"));
            // 550 bought reaches VIP 2, and the next threshold is 600 as the count text shows,
            // which leaves 600 - 550 = 50 to go.
            Assert.Equal("VIP 2", Text("TxtVip"));
            Assert.Equal("Buy 50 more diamonds to reach VIP 3", Text("TxtSuggestVip"));
            Assert.Equal("550/600", Text("TxtCountDiamonds"));
            Assert.True(world.Shown("ItemMoveDiamond"));

            // A repeat purchase without another SetPaid has to leave the balance at 550.
            world.Click("BtnBuy1");
            world.Wait(0.6f);
            Assert.Equal(550, Singleton<GameManager>.Instance.profileUser.GetDiamond());
        }

        [Theory]
        [InlineData(99, 0, "Buy 1 more diamonds to reach VIP 1")]
        [InlineData(15000, 8, "Max VIP")]
        public void TheVipLevelIsTheFirstThresholdNotReachedAndTheTopLevelShowsMaxVip(int bought, int vip, string suggest)
        {
            // The stored count is lowered by 100 because the BtnBuy0 pack adds 100. For example,
            // 99 is stored as -1, and after the purchase it is 99 again, one short of VIP 1.
            PlayerPrefs.SetInt("diamonds_bought", bought - 100);
            OpenShop();
            InAppPurchaseManager.Instance.SetPaid("pack_diamonds1");
            world.Click("BtnBuy0");
            world.Wait(0.6f);
            Assert.Equal(vip, (int)Singleton<GameManager>.Instance.profileUser.GetTypeVip());
            Assert.Equal(suggest, Text("TxtSuggestVip"));
            // The expected fill is bought divided by the threshold of the current level, capped at
            // 1. The index stops at 7, so Max VIP at level 8 still reads a threshold. For example,
            // 15000 gives 1.
            Assert.Equal(Math.Min(1f, bought / (float)Play.ShopScene.DiamondsVip[Math.Min(vip, 7)]), world.Find<Image>("ProgressVip").fillAmount, 3);
        }

        [Theory]
        [InlineData(-86400, false)]
        [InlineData(5, true)]
        public void TheSaleBannerHidesOnceTheSaleHasEnded(int secondsToEnd, bool shownAtStart)
        {
            PlayerPrefs.SetInt("level_reached", 2);
            world.Start();
            // The end date is written relative to now in a fixed invariant format. The config is
            // set after Start but before the wait, and the test expects it to be read during that
            // wait.
            RocketRemoteConfig.values["sale_diamond"] = "{\"minLevelShow\":1,\"percentSaleOff\":20,\"startDate\":\"2020/01/01 00:00:00\",\"endDate\":\""
                + DateTime.Now.AddSeconds(secondsToEnd).ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "\"}";
            world.Wait(1.7f);
            Assert.Equal(shownAtStart, world.Shown("BtnEventSale"));
            // A sale ending 5 seconds from now has expired by this point, so the banner must be
            // hidden in both cases.
            world.Wait(6f);
            Assert.False(world.Shown("BtnEventSale"));
        }
    }
}
