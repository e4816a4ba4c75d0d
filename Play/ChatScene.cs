// Host content: the main menu's chat (message rows, the sticker list, the duel invitation button)
// and the Facebook friend invitations (the list with its select-all toggle), with the PvP rank art.
// Art is a blank placeholder.
using System;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Assembles the chat and friend-invite UI from code and wires it onto the main menu controller
    /// passed to Build.
    /// </summary>
    public static class ChatScene
    {
        /// <summary>
        /// Creates a bare object that has only a RectTransform, attaches it to the given parent and
        /// gives it a fixed size.
        /// </summary>
        static GameObject Rect(string name, Transform parent, float width, float height)
        {
            var go = new GameObject(name, typeof(RectTransform));
            // Passing false keeps the local values, so the new size is measured in the parent's
            // space; a null parent, as MessageRow passes, leaves the object at the scene root.
            go.transform.SetParent(parent, false);
            ((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
            return go;
        }

        /// <summary>
        /// Fills in the rank and sticker art first, then builds the chat controller and then the
        /// invite panel; the invite button's handler refers to the panel built just above it.
        /// </summary>
        public static void Build(UIMainMenuController menu)
        {
            var t = menu.transform;
            var ranks = Play.Build.Add<PvpSprite>("PvpSprite");
            // Makes one sprite for each PvP tier, named rank0, rank1 and so on up to Tiers minus
            // one.
            ranks.rankSprites = new Sprite[PvpScene.Tiers];
            for (int i = 0; i < ranks.rankSprites.Length; i++) ranks.rankSprites[i] = Play.Build.Sprite("rank" + i);
            // The same sticker array feeds both the sprite list and the sticker buttons, so index
            // i of listIconChat and of listElementIconChat refer to the same sticker.
            var stickers = (IconChat[])Enum.GetValues(typeof(IconChat));
            menu.dataLobby.listIconChat = new System.Collections.Generic.List<Sprite>(Array.ConvertAll(stickers, s => Play.Build.Sprite("sticker_" + s)));

            var chat = Play.Build.Add<ChatController>("Chat", t);
            var iconList = Play.Build.Object("IconChat", chat.transform, false);
            // EngineHost.Asset gets the MessageRow method itself, not a finished row, so row
            // building is left to that factory; each Set returns the component, which lets the
            // calls chain.
            chat.Set("elementMessage", EngineHost.Asset(MessageRow))
                .Set("content", (RectTransform)Rect("ListMessage", chat.transform, 800, 0).transform)
                .Set("objIconChat", iconList)
                .Set("btnIconChat", Play.Build.Button("BtnIconChat", chat.transform, "Stickers"))
                .Set("btnChallenge", Play.Build.Button("BtnChallenge", chat.transform, "Duel"))
                .Set("listElementIconChat", Array.ConvertAll(stickers, s =>
                {
                    // Each sticker gets its own button under the sticker list, and that same
                    // button becomes the element's send button, so a press sends the sticker
                    // stored in typeIconChat.
                    var button = Play.Build.Button("BtnIcon" + s, iconList.transform);
                    var icon = button.gameObject.AddComponent<ElementIconChat>().Set("btnSendIcon", button);
                    icon.typeIconChat = s;
                    return icon;
                }));

            var panel = Play.Build.Add<InviteFriendPanel>("InviteFriendPanel", t, false);
            panel.transContents = Play.Build.Object("ListFriend", panel.transform).transform;
            panel.elementFriendInvite = EngineHost.Asset(FriendRow);
            panel.Set("btnInvite", Play.Build.Button("BtnInvite", panel.transform, "Invite"))
                .Set("toggleSelectAll", Play.Build.Add<Toggle>("ToggleSelectAll", panel.transform));
            Play.Build.Button("BtnInviteFriends", t, "Invite friends").onClick.AddListener(() =>
            {
                panel.gameObject.SetActive(true);
                // Friends are fetched again on every press, after the panel is shown; the list is
                // filled only when GetFriends calls ShowFriendInvite back.
                Singleton<GameManager>.Instance.facebookController.GetFriends(panel.ShowFriendInvite);
            });
        }

        /// <summary>
        /// Builds one chat row as a root object 800 by 180 that holds two parts: a 700-wide message
        /// block with a 680 by 60 text area, and a WarPvp block that carries the join-duel button.
        /// </summary>
        static ElementMessage MessageRow()
        {
            var row = Rect("ElementMessage", null, 800, 180);
            var rt = row.transform;
            var message = Rect("Message", rt, 700, 180);
            var text = Play.Build.Text("TxtMessage", message.transform);
            var war = Play.Build.Object("WarPvp", rt, false);
            var element = row.AddComponent<ElementMessage>();
            // rectMessage is the row's own RectTransform, and the two background Images are added
            // straight onto the message and duel blocks.
            element.Set("avatar", Play.Build.Add<Image>("Avatar", rt)).Set("txtName", Play.Build.Text("TxtName", rt))
                .Set("txtMessage", text).Set("rectMessage", (RectTransform)rt).Set("rectTextMessage", (RectTransform)Rect("TextArea", message.transform, 680, 60).transform)
                .Set("icon", Play.Build.Add<Image>("Icon", rt, false)).Set("objMessage", message)
                .Set("imgRank", Play.Build.Add<Image>("ImgRank", rt)).Set("objMessWarPvp", war)
                .Set("btnWarPvp", Play.Build.Button("BtnWarPvp", war.transform, "Join duel"))
                .Set("bgMessage", message.AddComponent<Image>()).Set("bgChallenge", war.AddComponent<Image>());
            return element;
        }

        /// <summary>
        /// Builds one friend row: a name text, an avatar image and a selection toggle, all children
        /// of the row.
        /// </summary>
        static ElementFriendInvite FriendRow()
        {
            var row = Play.Build.Add<ElementFriendInvite>("ElementFriendInvite");
            return row.Set("txtName", Play.Build.Text("TxtName", row.transform)).Set("avatar", Play.Build.Add<Image>("Avatar", row.transform))
                .Set("toggleSelect", Play.Build.Add<Toggle>("ToggleSelect", row.transform));
        }
    }
}
