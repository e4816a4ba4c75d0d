/*
 * Plays 1v1 PvP against a scripted opponent, Bob, who joins the same room through a PhotonNetwork
 * kept in a fresh temp directory per test. Events are raised and polled by room name and actor id.
 * The constructor saves a level, name, country and 350 PvP points, then waits until the main menu
 * is up. Dispose leaves any current room, then disposes the world, then deletes the directory.
 * Bob's state is sent as "hp fraction|score" and the game answers in the same form. The tests
 * cover joining, faces, HP and score sync, the results, reward tiers, a full room and flag
 * caching.
 */
using System;
using System.IO;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class PvpTests : IDisposable
    {
        readonly World world = new World();
        /// <summary>
        /// A new Guid per instance keeps each test's rooms apart from every other test's.
        /// </summary>
        readonly string rooms = Path.Combine(Path.GetTempPath(), "pvp-" + Guid.NewGuid());

        public PvpTests()
        {
            // The directory is set before Start, so the game opens its rooms there.
            PhotonNetwork.Directory = rooms;
            PlayerPrefs.SetInt("level_reached", 2);
            PlayerPrefs.SetString("username", "Alice");
            PlayerPrefs.SetString("country_code", "vn");
            PlayerPrefs.SetInt("pvp_point", 350);
            world.Start();
            world.Wait(1.7f);
            Assert.Equal("MainMenu", world.Scene);
        }

        public void Dispose()
        {
            // The current room is left before the world is disposed and the directory deleted.
            var room = ClientRoom.getCurrentRoom();
            if (room != null) room.Leave();
            world.Dispose();
            if (Directory.Exists(rooms)) Directory.Delete(rooms, true);
        }

        /// <summary>
        /// The first path segment is found through the world and the rest under it, so
        /// "Opponent/TxtName" reads TxtName below Opponent.
        /// </summary>
        string Text(string path) { return world.Find<Transform>(path.Split('/')[0]).Find(path.Substring(path.IndexOf('/') + 1)).GetComponent<Text>().text; }

        Image Image(string parent, string name) { return world.Find<Transform>(parent).Find(name).GetComponent<Image>(); }

        [Fact]
        public void StartingPvpJoinsTheRoomAndTheMatchShowsFacesHpAndTheResult()
        {
            world.Click("BtnPvp");
            world.Click("BtnPlayPvp");
            world.Wait(3f);
            Assert.Equal("GamePlay", world.Scene);
            Assert.True(world.Shown("TxtWaitingOtherPlayer"));

            string error;
            // Bob joins as "name|country". "Bob|us" yields the name Bob and the us flag.
            int bob = PhotonNetwork.JoinOrCreateRoom("pvp1vs1", "Bob|us", out error);
            // A face event carrying "2" shows face2 in the opponent slot.
            PhotonNetwork.RaiseEvent("pvp1vs1", bob, PvpIngameController.EvEmotionFace, "2");
            world.Wait(0.2f);
            Assert.Equal("Bob", Text("Opponent/TxtName"));
            Assert.EndsWith("/us/flat/64.png", Image("Opponent", "Flag").sprite.name);
            Assert.False(world.Shown("TxtWaitingOtherPlayer"));
            Assert.True(world.Shown("OpponentFace"));
            Assert.Equal("face2", Image("OpponentFace", "ImgOpponentFace").sprite.name);

            world.Click("BtnChatPvp");
            world.Click("BtnFace1");
            Assert.Equal("face1", Image("MineFace", "ImgMineFace").sprite.name);
            int read = 0;
            // PollEvents starts from read = 0 to see every event, and the last face event Bob
            // received is the "1" just sent.
            var sent = PhotonNetwork.PollEvents("pvp1vs1", bob, ref read, null).Last(e => e.Item2 == PvpIngameController.EvEmotionFace);
            Assert.Equal("1", sent.Item3);

            // Passives are off so HP(30) lands in full: the bar goes 100 → 70, a fill of 0.7.
            world.PassivesOff();
            UnityEngine.Object.FindObjectOfType<ShipController>().HP(30);
            UnityEngine.Object.FindObjectOfType<GameController>().data.score.Value = 120;
            // Bob reports 0.4 HP and a score of 20. Against 120, the player's share of the score
            // bar is above half.
            PhotonNetwork.RaiseEvent("pvp1vs1", bob, PhotonNetwork.EvSerialize, "0.4|20");
            world.Wait(0.2f);
            Assert.Equal(0.7f, Image("Player", "ImgHp").fillAmount, 3);
            Assert.Equal(0.4f, Image("Opponent", "ImgHp").fillAmount, 3);
            Assert.Equal("20", Text("Opponent/TxtScore"));
            Assert.True(Image("Player", "ImgScoreBar").fillAmount > 0.5f);
            read = 0;
            // read is reset to scan from the start again. The game's last state sent to Bob is
            // "0.7|120".
            Assert.Equal("0.7|120", PhotonNetwork.PollEvents("pvp1vs1", bob, ref read, null).Last(e => e.Item2 == PhotonNetwork.EvSerialize).Item3);
            Assert.False(world.Shown("TxtPvpResult"));
            // Bob at 0 HP gives Victory!, and the local player has left the room, so only Bob
            // remains.
            PhotonNetwork.RaiseEvent("pvp1vs1", bob, PhotonNetwork.EvSerialize, "0|20");
            world.Wait(0.2f);
            Assert.Equal("Victory!", Text("PvpIngameController/TxtPvpResult"));
            Assert.Equal(new[] { bob }, PhotonNetwork.Actors("pvp1vs1"));

            // Scene 1 is the main menu, and the in-game PvP canvas is hidden there.
            UnityEngine.SceneManagement.SceneManager.LoadScene(1);
            world.Wait(1f);
            Assert.Equal("MainMenu", world.Scene);
            Assert.False(world.Shown("PVP_CanvasIngame1vs1"));
        }

        /// <summary>The match starts, Bob joins and sends his HP and score.</summary>
        int MeetBob(string view)
        {
            // The match needs 3 s to reach GamePlay before Bob joins and sends his state.
            world.Click("BtnPvp");
            world.Click("BtnPlayPvp");
            world.Wait(3f);
            string error;
            int bob = PhotonNetwork.JoinOrCreateRoom("pvp1vs1", "Bob|us", out error);
            PhotonNetwork.RaiseEvent("pvp1vs1", bob, PhotonNetwork.EvSerialize, view);
            return bob;
        }

        [Fact]
        public void AtTimeUpTheHigherScoreWinsOverTheHigherHp()
        {
            // Bob is at half HP with 40 points while the local score stays lower. At 59 s the
            // warning shows 1 and there is no result yet. At 60.1 s the higher score wins, so the
            // player has Failed.
            MeetBob("0.5|40");
            world.Wait(59f);
            Assert.Equal("1", Text("PVP_CanvasIngame1vs1/TxtTimeWarning"));
            Assert.False(world.Shown("TxtPvpResult"));
            world.Wait(1.1f);
            Assert.Equal("Failed", Text("PvpIngameController/TxtPvpResult"));
        }

        [Theory]
        [InlineData(true, "Failed")]
        [InlineData(false, "Victory!")]
        public void ALeaveAtTheMatchsEndDecidesNothingButALeaveMidMatchLoses(bool atEnd, string result)
        {
            // Bob is at full HP with 40 points. After an end-match event his leave only ends the
            // match, which the score decides against the player. A leave mid-match forfeits and
            // gives Victory!.
            int bob = MeetBob("1|40");
            if (atEnd) PhotonNetwork.RaiseEvent("pvp1vs1", bob, PvpIngameController.EvEndMatch, "");
            PhotonNetwork.LeaveRoom("pvp1vs1", bob);
            world.Wait(0.2f);
            Assert.Equal(result, Text("PvpIngameController/TxtPvpResult"));
        }

        [Fact]
        public void PointsFillTheRewardTiersInOrderAndTheLastFullTierIsTheCurrentRank()
        {
            world.Click("BtnPvp");
            // 350 points fill the tiers in order: 100 of 100, 200 of 200, 50 of 300, 0 of 400. The
            // last full tier, index 1, is marked as the current rank, and nothing is marked
            // received.
            var tiers = world.Find<PVP_Reward>("PVP_Reward").RewardItems;
            Assert.Equal(new[] { "Bronze 1", "Silver 1" }, new[] { tiers[0], tiers[3] }.Select(t => t.transform.Find("TxtRank").GetComponent<Text>().text));
            Assert.Equal(new[] { "100/100", "200/200", "50/300", "0/400" }, tiers.Take(4).Select(t => t.transform.Find("TxtProgress").GetComponent<Text>().text));
            Assert.Equal(new[] { false, true, false }, tiers.Take(3).Select(t => t.transform.Find("CurrentRank").gameObject.activeSelf));
            Assert.All(tiers, t => Assert.False(t.transform.Find("Received").gameObject.activeSelf));
        }

        [Fact]
        public void OnlyTheOpponentSlotShowsAFaceFromTheRoomAndAFaceHidesAfterTwoSeconds()
        {
            // Slot 0, the player's own, shows nothing from the room. Slot 1 shows face3 in the
            // opponent slot, which hides again after 2.1 s.
            var canvas = PVP_CanvasIngame1vs1.Instance;
            canvas.Show(true);
            world.Wait(0.1f);
            canvas.RunEmotionFaceOpponent(0, 3);
            Assert.False(world.Shown("OpponentFace") || world.Shown("MineFace"));
            canvas.RunEmotionFaceOpponent(1, 3);
            Assert.True(world.Shown("OpponentFace"));
            Assert.Equal("face3", Image("OpponentFace", "ImgOpponentFace").sprite.name);
            world.Wait(2.1f);
            Assert.False(world.Shown("OpponentFace"));
        }

        [Fact]
        public void AFullRoomRefusesTheJoinWithItsLocalizedTextAndTheMenuStays()
        {
            string error;
            // Bob and Chen fill the room, so the player's join is refused. The menu stays, with no
            // current room and the localized error text in the popup.
            PhotonNetwork.JoinOrCreateRoom("pvp1vs1", "Bob|us", out error);
            PhotonNetwork.JoinOrCreateRoom("pvp1vs1", "Chen|jp", out error);
            world.Click("BtnPvp");
            world.Click("BtnPlayPvp");
            world.Wait(1f);
            Assert.Equal("MainMenu", world.Scene);
            Assert.Null(ClientRoom.getCurrentRoom());
            Assert.Equal("Cannot join the room. Please try again.", Text("Popup/TxtContent"));
            Assert.True(world.Shown("Popup"));
        }

        [Fact]
        public void AFlagLoadsForACountryCodeAndComesFromTheCacheTheSecondTime()
        {
            // The first load is asynchronous, so there is no sprite until a frame has passed. The
            // texture is named after its URL, ending /jp/flat/64.png.
            var first = Play.Build.Add<Image>("Flag1").gameObject.AddComponent<FlagLoader>();
            first.LoadFlag("jp");
            Assert.Null(first.GetComponent<Image>().sprite);
            world.Wait(0.1f);
            var texture = first.GetComponent<Image>().sprite.texture;
            Assert.EndsWith("/jp/flat/64.png", texture.name);

            var url = texture.name;
            // The stored response is removed so the second load can only come from the cache. It
            // is set at once, without a wait, and is put back in finally.
            var bytes = ObservableWWW.Responses[url];
            ObservableWWW.Responses.Remove(url);
            try
            {
                var second = Play.Build.Add<Image>("Flag2").gameObject.AddComponent<FlagLoader>();
                second.LoadFlag("jp");
                Assert.Equal(url, second.GetComponent<Image>().sprite.name);
            }
            finally { ObservableWWW.Responses[url] = bytes; }
        }
    }
}
