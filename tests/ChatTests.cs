/*
 * Drives the chat panel end to end through World and checks what each incoming message turns into
 * on screen. Each test gets its own temporary folder, which both ChatServer and PhotonNetwork use
 * as their directory, so published messages and rooms never leak between tests. FromOtherPlayer
 * plays the other side of the conversation by publishing as Bob. Rows reads the result back from
 * the scene and orders it top to bottom. Dispose reverses the setup: it leaves any joined room
 * before the world goes away, then deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using AlroRex.Sdk.Helper;
using Chat;
using Newtonsoft.Json;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ChatTests : IDisposable
    {
        readonly World world = new World();
        readonly string chat = Path.Combine(Path.GetTempPath(), "chat-" + Guid.NewGuid());

        public ChatTests()
        {
            // Both services must point at the same folder, or Bob's published challenge and the
            // room joined from it would not meet.
            ChatServer.Directory = PhotonNetwork.Directory = chat;
            // FacebookHelper's lists are shared across tests, so they are emptied before every
            // test.
            FacebookHelper.Friends.Clear();
            FacebookHelper.Invited.Clear();
            PlayerPrefs.SetInt("level_reached", 2);
            PlayerPrefs.SetString("username", "Alice");
            PlayerPrefs.SetInt("pvp_point", 350);
            world.Start();
            // Main menu loading takes time; 1.7 s is what the assertion below needs to find the
            // MainMenu scene.
            world.Wait(1.7f);
            Assert.Equal("MainMenu", world.Scene);
        }

        public void Dispose()
        {
            // Any room still joined is left before the world is disposed; with no room the
            // null-conditional skips the call.
            ClientRoom.getCurrentRoom()?.Leave();
            world.Dispose();
            Directory.Delete(chat, true);
        }

        void FromOtherPlayer(TypeChat type, string msg)
        {
            // Bob always sends idAvatar 2 and rank 3, which is why his rows show the avatar2 and
            // rank3 sprites.
            ChatServer.Publish("world", "Bob", JsonConvert.SerializeObject(new MessageInfo { typeChat = type, msg = msg, idAvatar = 2, rank = 3 }));
        }

        ElementMessage[] Rows()
        {
            // Only active rows count, and higher local y comes first, so rows[0] is the top,
            // oldest row.
            return UnityEngine.Object.FindObjectsOfType<ElementMessage>().Where(r => r.gameObject.activeInHierarchy)
                .OrderByDescending(r => r.transform.localPosition.y).ToArray();
        }

        bool Shown(Component row, string child) { return Play.Player.Shown(row.transform.Find(child)); }

        Button Duel(ElementMessage row) { return row.transform.Find("WarPvp/BtnWarPvp").GetComponent<Button>(); }

        void OpenFriends(int count)
        {
            for (int i = 0; i < count; i++)
                FacebookHelper.Friends.Add(new FacebookHelper.FbUserInfo { Id = "fb" + i, Name = "Friend" + i, ProfileImageURL = "avatar" + i });
            world.Click("BtnInviteFriends");
            world.Wait(1f);
        }

        [Fact]
        public void StickerAndDuelRowsShowAndInviteSendsTheSelectedFriends()
        {
            world.Click("BtnIconChat");
            world.Wait(0.1f);
            world.Click("BtnIconLaugh");
            Assert.False(world.Shown("IconChat"));
            FromOtherPlayer(TypeChat.Challenge, "RoomBob");
            world.Wait(1f);
            var rows = Rows();
            Assert.Equal(2, rows.Length);
            Assert.Equal("sticker_Laugh", rows[0].transform.Find("Icon").GetComponent<Image>().sprite.name);
            Assert.Equal("Bob", rows[1].transform.Find("TxtName").GetComponent<Text>().text);
            // The player's own sticker row carries rank1, not Bob's rank3.
            Assert.Equal("rank1", rows[0].transform.Find("ImgRank").GetComponent<Image>().sprite.name);
            // Bob's challenge row is rows[1] because the sticker was sent first and sits above it.
            Assert.True(Shown(rows[1], "WarPvp"));

            OpenFriends(3);
            Assert.Equal(new[] { "Friend0", "Friend1", "Friend2" }, world.Find<Transform>("ListFriend").GetComponentsInChildren<Text>().Select(t => t.text));
            // An empty string from Play.Player.Click is what these tests expect when a click goes
            // through.
            Assert.Equal("", Play.Player.Click("ToggleSelectAll"));
            world.Click("BtnInvite");
            Assert.Equal(new[] { "fb0", "fb1", "fb2" }, FacebookHelper.Invited);
            world.Click("BtnWarPvp");
            world.Wait(3f);
            Assert.Equal("GamePlay", world.Scene);
            // The challenge text "RoomBob" is the room name that the duel button joins.
            Assert.Equal("RoomBob", ClientRoom.getCurrentRoom().name);
        }

        [Fact]
        public void EachRowKindShowsItsPartsAndLaysOutAtItsHeightUnderTheLast()
        {
            FromOtherPlayer(TypeChat.SendMessage, "hi\nthere");
            FromOtherPlayer(TypeChat.SendMessage, Helper.listIconChat[(int)IconChat.Cry]);
            FromOtherPlayer(TypeChat.Challenge, Helper.listIconChat[0]);
            world.Wait(1f);
            var rows = Rows();
            // A two-line text row is 148 tall, a sticker row 130 and a challenge row 247.
            Assert.Equal(new[] { 148f, 130f, 247f }, rows.Select(r => r.GetHeightMess()));
            // Each row sits one previous height below the last one: 0 − 148 = −148, then −148 −
            // 130 = −278.
            Assert.Equal(new[] { 0f, -148f, -278f }, rows.Select(r => r.transform.localPosition.y));
            Assert.Equal("hi\nthere", rows[0].transform.Find("Message/TxtMessage").GetComponent<Text>().text);
            // The Cry sticker text becomes an icon row, but a challenge that carries sticker text
            // still shows only the duel part.
            Assert.Equal(new[] { true, false, false }, rows.Select(r => Shown(r, "Message")));
            Assert.Equal(new[] { false, true, false }, rows.Select(r => Shown(r, "Icon")));
            Assert.Equal(new[] { false, false, true }, rows.Select(r => Shown(r, "WarPvp")));
            Assert.Equal("avatar2", rows[0].transform.Find("Avatar").GetComponent<Image>().sprite.name);
            Assert.Equal("rank3", rows[0].transform.Find("ImgRank").GetComponent<Image>().sprite.name);
        }

        [Fact]
        public void OnlyAnotherPlayersInvitationCanBeJoinedAndOwnRowsAreTinted()
        {
            // The player's own challenge uses "Alice" as its room name.
            world.Find<ChatController>("Chat").SendChatMessage("Alice", TypeChat.Challenge);
            FromOtherPlayer(TypeChat.Challenge, "RoomBob");
            world.Wait(1f);
            var rows = Rows();
            Assert.Equal("Alice", rows[0].transform.Find("TxtName").GetComponent<Text>().text);
            Assert.False(Duel(rows[0]).interactable);
            Assert.True(Duel(rows[1]).interactable);
            // A green channel of 204/255 marks the player's own row, while Bob's row stays white.
            Assert.Equal(204, (int)Math.Round(rows[0].transform.Find("Message").GetComponent<Image>().color.g * 255));
            Assert.Equal(Color.white, rows[1].transform.Find("WarPvp").GetComponent<Image>().color);
            world.Click("BtnChallenge");
            Assert.Equal("Alice", ClientRoom.getCurrentRoom().name);
        }
    }
}
