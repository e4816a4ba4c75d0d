// Host content: the online reward rows, the gift list and the game event banners of the
// main menu, the online reward pack and the event config, with plain values as the asset files
// would hold. Art is a blank placeholder.
using System;
using System.Collections.Generic;
using MyCustomData;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Builds the online reward rows, the gift list and the game event banners of the main menu,
    /// and fills GameManager's purchase config and gift sprites. GameData runs on the kept
    /// GameManager after MainMenuScene.GameData has added the first gift sprites. Scene runs after
    /// MainMenuScene.Scene has set the menu's dataLobby, topUIMenuPanel and uiTopMainMenu, because
    /// it writes into all three. Everything is indexed by enum order: each TypeItemOnlineReward
    /// value gets one row, one enabled sprite and one claimed sprite, and TimeRewarded holds that
    /// row's minutes at the same position. Events then adds the event manager and its banner canvas
    /// under the menu.
    /// </summary>
    public static class GiftEventScene
    {
        /// <summary>Minutes online each reward row needs, by TypeItemOnlineReward.</summary>
        public static readonly List<int> TimeRewarded = new List<int> { 1, 2, 3, 5, 10 };
        /// <summary>
        /// These become the Halloween entry's timeLeftEndEvent and timeActive in Events, where that
        /// event starts in the InComming state.
        /// </summary>
        public const float EventIncoming = 5f, EventActive = 10f;

        /// <summary>The data assets GameManager holds.</summary>
        public static void GameData(GameManager gameManager)
        {
            // A new IapConfig replaces whatever GameManager held, so onlineReward starts empty and
            // gets exactly the packs below.
            gameManager.iapConfig = ScriptableObject.CreateInstance<IapConfig>();
            gameManager.iapConfig.onlineReward = new InfoPackage();
            // There are five packs, the same count as the entries in TimeRewarded.
            gameManager.iapConfig.onlineReward.listRewardPack.AddRange(new[]
            {
                new RewardPack { type = TypeGift.Nut, amount = 5 },
                new RewardPack { type = TypeGift.Gas, amount = 5 },
                new RewardPack { type = TypeGift.Gear, amount = 3 },
                new RewardPack { type = TypeGift.Coin, amount = 500 },
                new RewardPack { type = TypeGift.Diamond, amount = 20 },
            });
            // The controller is added only after iapConfig is filled, so the config is already in
            // place when the component starts up.
            gameManager.iapController = gameManager.gameObject.AddComponent<IapController>();
            var sprites = gameManager.objectPooler.listSpriteGift;
            // Tops listSpriteGift up from its current count to one entry per TypeGift value
            // through HackT2. With three sprites already present and HackT2 equal to N, it adds
            // gift3 through giftN, leaving N+1 entries. A list that is already long enough gets
            // nothing added.
            for (int i = sprites.Count; i <= (int)TypeGift.HackT2; i++) sprites.Add(Build.Sprite("gift" + i));
        }

        public static void Scene(UIMainMenuController menu)
        {
            var t = menu.transform;
            // Enum.GetValues returns the values in sorted order, so the rows and both sprite
            // arrays line up by index.
            var types = (TypeItemOnlineReward[])Enum.GetValues(typeof(TypeItemOnlineReward));
            menu.dataLobby.listTimeRewarded = TimeRewarded;
            menu.dataLobby.listSpriteItemEnableOnlineReward = Array.ConvertAll(types, r => Build.Sprite("reward_" + r));
            menu.dataLobby.listSpriteItemDisableOnlineReward = Array.ConvertAll(types, r => Build.Sprite("reward_claimed_" + r));
            menu.dataLobby.sprBgClaim = Build.Sprite("bg_claim");
            menu.dataLobby.sprBgClaimed = Build.Sprite("bg_claimed");
            // Each Set returns its target, which is what lets the calls chain.
            menu.uiTopMainMenu.Set("iconCoin", Build.Object("IconCoin", menu.uiTopMainMenu.transform).transform)
                .Set("iconDiamond", Build.Object("IconDiamond", menu.uiTopMainMenu.transform).transform);

            var panel = menu.topUIMenuPanel;
            var list = Build.Object("ListOnlineReward", panel.transform).transform;
            // Sets the countdown to the first reward in seconds: the first row's 1 minute gives
            // 60. This overwrites the 5 that MainMenuScene.Scene put in timeReward.
            panel.timeReward = TimeRewarded[0] * 60;
            panel.Set("avatar", Build.Object("Avatar", panel.transform).transform)
                .Set("listOnlineReward", Array.ConvertAll(types, r => OnlineReward(r, list)));

            // The gift list is built inactive and is only shown and hidden by the two buttons
            // below.
            var gifts = Build.Add<GiftListPanel>("GiftList", t, false);
            gifts.Set("content", Build.Object("Content", gifts.transform).transform).Set("elementGift", EngineHost.Asset(() =>
            {
                var gift = Build.Add<ElementGift>("ElementGift");
                gift.imgIcon = Build.Add<Image>("ImgIcon", gift.transform);
                gift.txtQuantity = Build.Text("TxtQuantity", gift.transform);
                return gift;
            }));
            Build.Button("BtnGifts", t, "Gifts").onClick.AddListener(() => gifts.gameObject.SetActive(true));
            Build.Button("BtnCloseGifts", gifts.transform, "X").onClick.AddListener(() => gifts.gameObject.SetActive(false));

            Events(t);
        }

        static ElementOnlineReward OnlineReward(TypeItemOnlineReward type, Transform parent)
        {
            // The row is created inactive and only activated once every field is set, so its Unity
            // Awake and OnEnable see a fully wired row.
            var go = Build.Object("OnlineReward" + type, parent, false);
            var row = go.AddComponent<ElementOnlineReward>();
            row.typeItemOnlineReward = type;
            var rt = row.transform;
            row.Set("btnClaim", Build.Button("BtnClaim" + type, rt, "Claim")).Set("objBtnClaimed", Build.Object("Claimed" + type, rt))
                .Set("objBtnToClaim", Build.Text("ToClaim" + type, rt, "Not yet").gameObject).Set("icon", Build.Add<Image>("Icon", rt))
                .Set("bg", Build.Add<Image>("Bg", rt)).Set("objTick", Build.Object("Tick", rt)).Set("objLight", Build.Object("Light", rt))
                .Set("objBound", Build.Object("Bound", rt)).Set("txtCount", Build.Text("TxtCount", rt)).Set("txtTime", Build.Text("TxtTime", rt));
            go.SetActive(true);
            return row;
        }

        static void Events(Transform t)
        {
            // The config holds the art for each event type; only Halloween has an entry.
            var config = ScriptableObject.CreateInstance<EventGameConfig>();
            config.lstEventInGame = new List<EventGameData>
            {
                new EventGameData { typeEvent = TypeEventGame.Halloween, bannerEvent = Build.Sprite("banner_Halloween"),
                    bannerEventDisable = Build.Sprite("banner_Halloween_ended"), iconItemReward = Build.Sprite("punking") },
            };
            var manager = Build.Add<EventGameManager>("EventGameManager", t);
            manager.eventGameConfig = config;
            // The server state lists the same Halloween event, so the config and the server data
            // meet on the same typeEvent.
            manager.eventGameConfigServer = new EventGameConfigServer
            {
                eventsActive = new List<EventActiving>
                {
                    new EventActiving { typeEvent = TypeEventGame.Halloween, state = StateEvenGame.InComming, timeLeftEndEvent = EventIncoming, timeActive = EventActive },
                },
            };

            var canvas = Build.Add<CanvasEventGameMainMenu>("CanvasEventGameMainMenu", t);
            canvas.contentElementBanner = Build.Object("ListBanner", canvas.transform).transform;
            canvas.textNoEvent = Build.Text("TxtNoEvent", canvas.transform, "No event").gameObject;
            // The builder returns the GameObject, because elementBannerPrefab takes the object
            // rather than the ElementBannerEvent component.
            canvas.elementBannerPrefab = EngineHost.Asset(() =>
            {
                var banner = Build.Add<ElementBannerEvent>("ElementBannerEvent");
                banner.BannerImg = Build.Add<Image>("ImgBanner", banner.transform);
                banner.timeTxt = Build.Text("TxtTimeBanner", banner.transform);
                banner.buttonShowEvent = Build.Button("BtnShowEvent", banner.transform);
                return banner.gameObject;
            });
        }
    }
}
