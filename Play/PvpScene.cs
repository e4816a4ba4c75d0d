// Host content of PvP 1v1: the PvP config the server gives (reward tiers, match time), the weapons'
// data, the main menu's PvP start popup (reward tiers, PvP lists of weapons, wingmen and satellites),
// the GamePlay scene's match controller with its result text, the Resources prefab
// Pvp/PVP_CanvasIngame1vs1, and the country flags the flag site answers with. Art is a blank placeholder.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Sets up PvP 1v1. Register puts the in-game canvas prefab into the resource registry and sets
    /// a fixed response for each listed country's flag request. GameData writes the PvP config and
    /// gives every weapon, wingman and satellite a coupon cap. MainMenu builds the hidden start
    /// popup, with one reward item per tier, plus the PvP row templates. GamePlay adds the match
    /// controller. GameData must run after MainMenuScene.GameData, because it walks the wingman and
    /// satellite lists made there. Tiers sizes both the config's reward list and the popup's item
    /// array, so tier i in each describes the same rank.
    /// </summary>
    public static class PvpScene
    {
        /// <summary>
        /// Faces sets how many emotion sprites and matching face buttons the canvas gets.
        /// </summary>
        public const int Tiers = 15, Faces = 4;
        /// <summary>The countries whose flag the flag site has.</summary>
        public static readonly string[] Countries = { "vn", "us", "jp", "fr", "de" };

        public static void Register()
        {
            EngineHost.RegisterResource("Pvp/PVP_CanvasIngame1vs1", EngineHost.Asset(CanvasPrefab));
            // Each country code gets a fixed byte response keyed by its flag address, so flag
            // requests for these five find an answer; other codes have no entry.
            foreach (var code in Countries)
                UniRx.ObservableWWW.Responses["http://www.countryflags.io/" + code + "/flat/64.png"] = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' };
        }

        public static void GameData(GameManager gameManager)
        {
            var config = new PVPConfig { timePlayPvp = 60f, firstBonusPoint = 10, rewardList = new List<PVPConfigRewardItem>() };
            // Tier i needs 100(i+1) points and gives 500(i+1) coins and 5(i+1) diamonds. Tier 0 is
            // 100, 500 and 5; tier 14 is 1500, 7500 and 75.
            for (int i = 0; i < Tiers; i++) config.rewardList.Add(new PVPConfigRewardItem { pointRequest = 100 * (i + 1), nCoin = 500 * (i + 1), nDiamond = 5 * (i + 1) });
            ServerConfig.PvpConfig = config;
            gameManager.listAEData = ScriptableObject.CreateInstance<ListAEData>();
            gameManager.listAEData.aeData = new List<AEData>();
            // One AEData is added per CountAE, giving four entries for the four weapons.
            for (int i = 0; i < MainMenuScene.CountAE; i++) gameManager.listAEData.aeData.Add(new AEData { maxCoupon = 30 });
            // This walks the lists MainMenuScene.GameData created, giving every wingman and
            // satellite a cap of 30.
            foreach (var se in gameManager.listSEData.listSEData) se.maxCoupon = 30;
            foreach (var satellite in gameManager.satelliteData.listDataSatellite) satellite.maxCoupon = 30;
        }

        public static void MainMenu(UIMainMenuController menu)
        {
            Singleton<PvpSprite>.Instance.unknownFlag = new Texture2D(64, 64) { name = "flag_unknown" };
            var popup = Build.Canvas<PopUpStartPvP>("PopUpStartPvP");
            // The popup is hidden by disabling its Canvas; its buttons call the popup's own
            // PlayPvP and ClosePopup methods.
            popup.GetComponent<Canvas>().enabled = false;
            var t = popup.transform;
            Build.Button("BtnPlayPvp", t, "Play").onClick.AddListener(popup.PlayPvP);
            Build.Button("BtnClosePvp", t, "X").onClick.AddListener(popup.ClosePopup);
            var reward = Build.Add<PVP_Reward>("PVP_Reward", t);
            reward.RewardItems = new PVPRewardItem[Tiers];
            for (int i = 0; i < Tiers; i++)
            {
                var item = Build.Add<PVPRewardItem>("Tier" + i, reward.transform);
                var bar = Build.Add<Image>("ImgProgress", item.transform);
                // Filled is set so the image's fill amount can show the tier's progress.
                bar.type = Image.Type.Filled;
                item.Set("txtRank", Build.Text("TxtRank", item.transform)).Set("txtReward", Build.Text("TxtReward", item.transform))
                    .Set("txtProgress", Build.Text("TxtProgress", item.transform)).Set("imgProgress", bar)
                    .Set("objReceived", Build.Object("Received", item.transform, false)).Set("objCurrentRank", Build.Object("CurrentRank", item.transform, false));
                reward.RewardItems[i] = item;
            }
            menu.Set("popUpStartPvP", popup)
                .Set("elementAEPVP", EngineHost.Asset(() => Row<ElementAEPVP>("ElementAEPVP")))
                .Set("elementSEPVP", EngineHost.Asset(() => Row<ElementSEPVP>("ElementSEPVP")))
                .Set("elementSatellitePvP", EngineHost.Asset(() => Row<ElementSatellitePvP>("ElementSatellitePvP")))
                .Set("contentAEPVP", Build.Object("ListAEPVP", t).transform)
                .Set("contentSEPVP", Build.Object("ListSEPVP", t).transform)
                .Set("contentSatellitePvP", Build.Object("ListSatellitePvP", t).transform);
            Build.Button("BtnPvp", menu.transform, "PvP").onClick.AddListener(menu.ShowPopupStartPvP);
        }

        /// <summary>
        /// The constraint means ElementSEPVP and ElementSatellitePvP must derive from ElementAEPVP
        /// to be used here. The disable text sits under TextDisable, and the enable and owned texts
        /// sit under TextCoupon.
        /// </summary>
        static T Row<T>(string name) where T : ElementAEPVP
        {
            var button = Build.Button(name, null);
            var row = button.gameObject.AddComponent<T>();
            var rt = row.transform;
            var locked = Build.Object("TextDisable", rt);
            var coupon = Build.Object("TextCoupon", rt);
            row.objTextDisable = locked;
            row.objTextCoupon = coupon;
            row.txtDisable = Build.Text("TxtDisable", locked.transform);
            row.txtEnable = Build.Text("TxtEnable", coupon.transform);
            row.txtOwned = Build.Text("TxtOwned", coupon.transform);
            row.Set("imgShip", Build.Add<Image>("ImgShip", rt)).Set("imgRare", Build.Add<Image>("ImgRare", rt))
                .Set("objSelect", Build.Object("Select", rt)).Set("btn", button);
            return row;
        }

        /// <summary>The match controller and its result text; it runs the match when a room is joined.</summary>
        public static void GamePlay()
        {
            var controller = Build.Add<PvpIngameController>("PvpIngameController");
            controller.Set("txtResult", Build.Text("TxtPvpResult", controller.transform)).Set("sendInterval", 0.1f);
            // The first child is the result text built just above, so the result starts hidden.
            controller.transform.GetChild(0).gameObject.SetActive(false);
        }

        static GameObject CanvasPrefab()
        {
            var canvas = Build.Canvas<PVP_CanvasIngame1vs1>("PVP_CanvasIngame1vs1");
            var t = canvas.transform;
            // The chat container starts inactive, and the four face buttons are built inside it.
            var chat = Build.Object("ContainChat", t, false);
            var faces = new List<Sprite>();
            var buttons = new List<Button>();
            for (int i = 0; i < Faces; i++)
            {
                faces.Add(Build.Sprite("face" + i));
                buttons.Add(Build.Button("BtnFace" + i, chat.transform));
            }
            var mine = Build.Object("MineFace", t, false);
            var theirs = Build.Object("OpponentFace", t, false);
            var btnChat = Build.Button("BtnChatPvp", t, "Faces");
            canvas.player = Pilot("Player", t);
            canvas.opponent = Pilot("Opponent", t);
            canvas.Set("fxScore", Build.Add<ParticleSystem>("FxScore", t, false)).Set("txtTime", Build.Text("TxtTime", t))
                .Set("btnChat", btnChat).Set("objContainChat", chat)
                .Set("imgMineFace", Build.Add<Image>("ImgMineFace", mine.transform)).Set("imgOppenentFace", Build.Add<Image>("ImgOpponentFace", theirs.transform))
                .Set("objMineFace", mine).Set("objOppenentFace", theirs)
                .Set("listSprEmotionsFace", faces).Set("listBtnClickIconEmotions", buttons)
                .Set("objOpenChat", Build.Object("OpenChat", btnChat.transform)).Set("objCloseChat", Build.Object("CloseChat", btnChat.transform, false))
                .Set("transBtnChat", Rect(btnChat.transform)).Set("transContainEmotions", Rect(chat.transform))
                .Set("txtWaitingOtherPlayer", Build.Text("TxtWaitingOtherPlayer", t, Localization.Get("lb_waiting_other_player")).gameObject)
                .Set("txtTimeWarning", Build.Text("TxtTimeWarning", t));
            return canvas.gameObject;
        }

        static RectTransform Rect(Transform on)
        {
            // The RectTransform is added when the object is created, so the cast below always
            // succeeds. SetParent with false keeps its local values.
            var go = new GameObject(on.name + "Rect", typeof(RectTransform));
            go.transform.SetParent(on, false);
            return (RectTransform)go.transform;
        }

        static PVPPlayer1vs1 Pilot(string name, Transform parent)
        {
            var pilot = Build.Add<PVPPlayer1vs1>(name, parent);
            var p = pilot.transform;
            var hp = Build.Add<Image>("ImgHp", p);
            // The hp and score bars are Filled images, so their fill amount sets how much shows.
            hp.type = Image.Type.Filled;
            var bar = Build.Add<Image>("ImgScoreBar", p);
            bar.type = Image.Type.Filled;
            var shield = Build.Object("Shield", p, false);
            // One item sprite per TypeItem value, indexed by the integer cast of each value.
            var items = new Sprite[Enum.GetValues(typeof(TypeItem)).Length];
            for (int i = 0; i < items.Length; i++) items[i] = Build.Sprite("item_" + (TypeItem)i);
            // The shield object starts inactive and holds its own text. The flag is an image that
            // carries a FlagLoader.
            return pilot.Set("txtName", Build.Text("TxtName", p)).Set("txtScore", Build.Text("TxtScore", p))
                .Set("flag", Build.Add<Image>("Flag", p).gameObject.AddComponent<FlagLoader>())
                .Set("imgScoreBar", bar).Set("imgHp", hp).Set("objLight", Build.Object("Light", p, false))
                .Set("imgItem", Build.Add<Image>("ImgItem", p, false)).Set("sprItems", items)
                .Set("objShield", shield).Set("txtShield", Build.Text("TxtShield", shield.transform));
        }
    }
}
