/*
 * Checks the main menu lobby. The hangar rows are drawn from saved PlayerPrefs, the showcase ships
 * fire and the wingmen patrol, and the info popups open. The tests also check rarity frames, skill
 * hints, timers on scaled against unscaled time, and Escape handling. Each test writes its prefs
 * before OpenMainMenu, because the menu reads them as it opens. Row state is checked by sprite
 * name through the Sprite helper. Dispose resets timeScale because one test stops time.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MainMenuTests : IDisposable
    {
        readonly World world = new World();

        /// <summary>
        /// Time.timeScale is static, so a test that fails while time is stopped would otherwise
        /// leave it at 0 for the next test.
        /// </summary>
        public void Dispose() { Time.timeScale = 1f; world.Dispose(); }

        /// <summary>
        /// The row is located through the world and the image by child name under it, and the
        /// sprite name is compared as plain text.
        /// </summary>
        string Sprite(string row, string image)
        {
            return world.Find<Transform>(row).Find(image).GetComponent<Image>().sprite.name;
        }

        [Fact]
        public void HangarShowsTheSavedListsTheShowcasesFireAndPatrolAndTheShipPopupsOpen()
        {
            // AE2 is unlocked at level 1, player_select 2 brings up ShipDragonfly, and wingman 1
            // is marked selected. AE1 has no level, so it shows its locked sprite.
            PlayerPrefs.SetInt("level_ae_2", 1);
            PlayerPrefs.SetInt("player_select", 2);
            PlayerPrefs.SetInt("se_select", 1);
            world.OpenMainMenu();
            Assert.True(world.Shown("ShipDragonfly"));
            Assert.True(world.Find<Transform>("ElementSE1").Find("Select").gameObject.activeSelf);
            Assert.Equal("ae2", Sprite("ElementAE2", "ImgShip"));
            Assert.Equal("ae_locked1", Sprite("ElementAE1", "ImgShip"));

            var wingman = world.Find<Transform>("WingmanBee");
            // The wingman patrols, so its x changes within a second. Bullets are already in
            // flight, and only the selected ship's weapon is shown.
            var x = wingman.position.x;
            world.Wait(1f);
            Assert.NotEqual(x, wingman.position.x);
            Assert.True(UnityEngine.Object.FindObjectsOfType<UbhBullet>().Length > 0);
            Assert.True(world.Shown("WeaponBurstGun"));
            Assert.False(world.Shown("WeaponSixGun"));

            world.Click("BtnInfoFragShip");
            Assert.True(world.Shown("PopupInfoFragShip"));
            world.Wait(1.5f);
            // The reset timer is parsed as a TimeSpan, and two seconds of waiting should shrink it
            // by 2 to 3 seconds.
            var left = TimeSpan.Parse(world.Find<Text>("TxtTimeReset").text);
            world.Wait(2f);
            // The reset time is read off the real clock, so a real second may pass between the reads.
            Assert.InRange((left - TimeSpan.Parse(world.Find<Text>("TxtTimeReset").text)).TotalSeconds, 2, 3);
            world.Click("BtnCloseFragShip");
            Assert.False(world.Shown("PopupInfoFragShip"));

            world.Click("BtnInfoRewardShip");
            // The reward-ship popup names the Lark, unlocked at level 5.
            Assert.Equal("Lark", world.Find<Text>("TxtNameShip").text);
            Assert.Equal("Level 5", world.Find<Text>("TxtLvl").text);
            world.Click("BtnCloseRewardShip");
            Assert.False(world.Shown("PopupInfoRewardShip"));
        }

        [Fact]
        public void ParrotShowcaseFiresWavesZeroAndTwoAndDragonflyItsGun()
        {
            world.OpenMainMenu();
            // Both wingmen are hidden, and only bullets within 0.5 of x = 0 are counted, so only
            // the showcase ship's shots are seen.
            world.Find<Transform>("WingmanBee").gameObject.SetActive(false);
            world.Find<Transform>("WingmanMosquito").gameObject.SetActive(false);
            Func<int> shipBullets = () => UnityEngine.Object.FindObjectsOfType<UbhBullet>().Count(b => Mathf.Abs(b.transform.position.x) < 0.5f);
            var ships = world.Find<ListShipLobby>("ListShipLobby");

            ships.ActiveAirCraft(SkyForce.TypeAircraft.Parrot);
            world.Wait(0.2f);
            // Within 0.2 s the Parrot has fired two bullets and the Dragonfly, 0.05 s after
            // switching, one.
            Assert.Equal(2, shipBullets());
            ships.ActiveAirCraft(SkyForce.TypeAircraft.Dragonfly);
            world.Wait(0.05f);
            Assert.Equal(1, shipBullets());
        }

        [Fact]
        public void ThunderShowcaseLightsOneBeamThenTheTwoSideBeamsSplayedAndHidesThemWithTheShip()
        {
            world.OpenMainMenu();
            var ships = world.Find<ListShipLobby>("ListShipLobby");
            ships.ActiveAirCraft(SkyForce.TypeAircraft.Thunder);
            var thunder = world.Find<ThunderAircraftLobby>("ShipThunder");
            // Each beam position maps to '1' if active and '0' if not, in list order, giving a
            // string such as "100".
            Func<string> lit = () => string.Concat(thunder.bulletController.posBullet.Select(b => b.gameObject.activeSelf ? "1" : "0"));
            world.Wait(0.1f);
            // At the first level only the centre beam is lit. SetAoe(2) lights the two side beams
            // instead, and SetAoe(3) lights all three.
            Assert.Equal("100", lit());
            thunder.SetAoe(2);
            world.Wait(0.1f);
            Assert.Equal("011", lit());
            // The side beam's offset is tan(5°) × 8 ≈ 0.0875 × 8 ≈ 0.700, a 5° splay over a length
            // of 8, checked to three decimals.
            Assert.Equal(Mathf.Tan(5f * Mathf.PI / 180f) * 8f, thunder.bulletController.bullet2.offsetX, 3);
            thunder.SetAoe(3);
            world.Wait(0.1f);
            Assert.Equal("111", lit());
            ships.ActiveAirCraft(SkyForce.TypeAircraft.Parrot);
            // Switching ships hides every beam at once, without waiting a frame.
            Assert.Equal("000", lit());
        }

        [Fact]
        public void RowsUnlockByLevelAndTakeTheirRarityFrame()
        {
            // SE1 at level 3 shows its ship sprite in the rare_B frame. Satellite 2 with rarity 4
            // gets rare_SS. SE0 has no level, so it shows the locked ship and the locked frame.
            PlayerPrefs.SetInt("level_se_1", 3);
            PlayerPrefs.SetInt("level_satellite_2", 1);
            PlayerPrefs.SetInt("rare_satellite_2", 4);
            world.OpenMainMenu();
            Assert.Equal("se1", Sprite("ElementSE1", "ImgShip"));
            Assert.Equal("rare_B", Sprite("ElementSE1", "ImgRare"));
            Assert.Equal("se_locked0", Sprite("ElementSE0", "ImgShip"));
            Assert.Equal("rare_locked", Sprite("ElementSE0", "ImgRare"));
            Assert.Equal("satellite2", Sprite("ElementSatellite2", "ImgShip"));
            Assert.Equal("rare_SS", Sprite("ElementSatellite2", "ImgRare"));
        }

        [Theory]
        [InlineData(100, 4, true)]
        [InlineData(99, 4, false)]
        [InlineData(100, 3, false)]
        public void SkillHintNeedsTheDiamondsAndTwiceTheNextSkillLevelOfSatellite(int diamond, int levelSatellite, bool hint)
        {
            // The hint needs 100 diamonds and a satellite level of 4, twice the next skill level
            // of 2 since the skill is at 1. At 99 diamonds or level 3 it stays hidden.
            PlayerPrefs.SetInt("diamond", diamond);
            PlayerPrefs.SetInt("level_satellite_0", levelSatellite);
            PlayerPrefs.SetInt("level_skill_satellite_1", 1);
            world.OpenMainMenu();
            Assert.Equal(hint, world.Find<Transform>("SkillFireRing").Find("Noti").gameObject.activeSelf);
            Assert.Equal("skill1", Sprite("SkillFireRing", "ImgSkill"));
        }

        [Fact]
        public void RewardAndEnergyCountOnScaledTimeQuestsAndSalesOnUnscaledTime()
        {
            world.OpenMainMenu();
            // Waiting just over a second lets each timer tick once before the texts are read.
            world.Wait(1.02f);
            var reward = world.Find<Text>("TxtTimeReward").text;
            var video = world.Find<Text>("TxtTimeVideo").text;
            var sale = world.Find<Text>("TxtTimeEnd").text;

            // With time stopped, the reward timer freezes, while the video and sale timers keep
            // counting on unscaled time.
            Time.timeScale = 0f;
            world.Wait(2f);
            Assert.Equal(reward, world.Find<Text>("TxtTimeReward").text);
            Assert.NotEqual(video, world.Find<Text>("TxtTimeVideo").text);
            Assert.NotEqual(sale, world.Find<Text>("TxtTimeEnd").text);

            Time.timeScale = 1f;
            // After 62 s at normal speed the reward countdown reaches 00:00:00 and RewardReady
            // shows.
            world.Wait(62f);
            Assert.True(world.Shown("RewardReady"));
            Assert.Equal("00:00:00", world.Find<Text>("TxtTimeReward").text);
        }

        [Fact]
        public void BackInTheMenuClosesTheTopPanelThenAsksToExit()
        {
            world.OpenMainMenu();
            world.Click("BtnInfoFragShip");
            // Escape closes the top popup first. A second Escape closes the shop without opening a
            // dialog. Only with nothing open does it ask to exit.
            world.Key(KeyCode.Escape);
            Assert.False(world.Shown("PopupInfoFragShip"));
            world.Click("BtnShop");
            Assert.True(world.Shown("ShopIAP"));
            world.Key(KeyCode.Escape);
            Assert.False(world.Shown("ShopIAP"));
            Assert.False(world.Shown("DialogBehaviour"));
            world.Key(KeyCode.Escape);
            Assert.Equal("Do you want to exit the game?", world.Find<Text>("TxtContent").text);
        }
    }
}
