// Host content: the main menu's chest panel, the chest-opening popup, the drop-rate panel and the
// not-enough-diamonds panel, with the chests' reward data and the gift art as the asset files
// would hold them. Art is a blank placeholder.
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Sets up the chest data, the chest art and the chest UI objects, and stores them on the main
    /// menu and on GameManager's shared UI data.
    /// </summary>
    public static class ChestScene
    {
        /// <summary>The normal chest's 28 rewards (the first 8 at 5 %, the rest at 3 %), the special chest's 6.</summary>
        public static readonly GiftCodeType[] NormalRewards =
        {
            GiftCodeType.GEAR, GiftCodeType.NUT, GiftCodeType.GAS, GiftCodeType.MATERIAL,
            GiftCodeType.EVOLUTION_CARD_SHIP, GiftCodeType.EVOLUTION_CARD_MINISHIP, GiftCodeType.DEVICES_BLUE, GiftCodeType.DEVICES_YELLOW,
            GiftCodeType.FRAG_SHIP1, GiftCodeType.FRAG_SHIP2, GiftCodeType.FRAG_SHIP3, GiftCodeType.FRAG_SHIP4,
            GiftCodeType.FRAG_AE_SIX_GUN, GiftCodeType.FRAG_AE_GRENNADE, GiftCodeType.FRAG_AE_BURST_GUN, GiftCodeType.FRAG_AE_LASER_ROD,
            GiftCodeType.FRAG_SE_FLY, GiftCodeType.FRAG_SE_MOSQUITO, GiftCodeType.FRAG_SE_BEE, GiftCodeType.FRAG_SE_BUTTERFLY,
            GiftCodeType.FRAG_SATELLITE_LASER_INGOT, GiftCodeType.FRAG_SATELLITE_ICE_SHIELD, GiftCodeType.FRAG_SATELLITE_FLASH_LIGHT, GiftCodeType.FRAG_SATELLITE_BEETLE,
            GiftCodeType.DEVICE_IRON2_GUN, GiftCodeType.DEVICE_STEEL2_ARMOR, GiftCodeType.DEVICE_PLATIUM2_WING, GiftCodeType.DEVICE_YELLOW_LIGHT_GUN,
        };
        /// <summary>
        /// Entry i here is paired with SpecialPercents[i], so the two arrays must stay in the same
        /// order and the same length.
        /// </summary>
        public static readonly GiftCodeType[] SpecialRewards =
        {
            GiftCodeType.FRAG_SHIP_12_PARROT, GiftCodeType.FRAG_SHIP10, GiftCodeType.DEVICE_YELLOW_DARK_GUN,
            GiftCodeType.DEVICE_YELLOW_DARK_ARMOR, GiftCodeType.DEVICE_YELLOW_DARK_WING, GiftCodeType.EVOLUTION_CARD_SHIP,
        };

        /// <summary>
        /// The special chest's percentages, which add up to 100; the normal chest also adds up to
        /// 100 (8 at 5 and 20 at 3 make 40 plus 60).
        /// </summary>
        static readonly float[] SpecialPercents = { 30, 25, 20, 10, 10, 5 };

        /// <summary>
        /// Builds one entry per reward type. The quantity steps through base, base plus 5 and base
        /// plus 10 as i mod 3 cycles, so a base of 5 gives 5, 10, 15, 5 and so on. The percentage
        /// comes from the callback for index i.
        /// </summary>
        static List<InfoElementChest> Rewards(GiftCodeType[] types, int quantity, Func<int, float> percent)
        {
            var list = new List<InfoElementChest>();
            for (int i = 0; i < types.Length; i++)
            {
                // Since % and * bind at the same level from left to right, this reads as (i % 3) *
                // 5; at i equal to 4 it adds 5.
                list.Add(new InfoElementChest { typeReward = types[i], quantity = quantity + i % 3 * 5, percent = percent(i) });
            }
            return list;
        }

        /// <summary>
        /// Writes the remote config value and the shared sprites before building the chest panel
        /// and the popup, so that data is already in place when they are created.
        /// </summary>
        public static void Scene(UIMainMenuController menu)
        {
            // Overwrites whatever this key held with the string "7200".
            RocketRemoteConfig.values["TimeResetVideo_Chest"] = "7200";
            var dataUI = Singleton<GameManager>.Instance.dataUI;
            // Six button sprites, named button0 to button5.
            dataUI.listSpriteButton = new Sprite[6];
            for (int i = 0; i < 6; i++) dataUI.listSpriteButton[i] = Build.Sprite("button" + i);
            dataUI.diamond = Build.Sprite("diamond");
            dataUI.diamondLock = Build.Sprite("diamond_lock");
            dataUI.sprBtnCloseOn = Build.Sprite("close_on");
            dataUI.sprBtnCloseOff = Build.Sprite("close_off");

            var gifts = ScriptableObject.CreateInstance<GiftDatabase>();
            gifts.giftList = new Dictionary<GiftCodeType, DataGift>();
            // Gives every GiftCodeType a gift sprite, so any reward in either list has art. The
            // indexer is used rather than Add, so two enum names with the same value would
            // overwrite one entry instead of throwing.
            foreach (GiftCodeType type in Enum.GetValues(typeof(GiftCodeType)))
            {
                gifts.giftList[type] = new DataGift().Set("giftSprite", Build.Sprite("gift_" + type));
            }
            menu.dataLobby.giftDatabase = gifts;
            // For the normal chest, the first 8 rewards get 5 and the rest get 3, starting from a
            // base quantity of 5; the special chest starts from 10, giving 10, 15, 20, 10, 15, 20.
            menu.dataLobby.uiChestData = new UIChestData { listItemNormalChest = Rewards(NormalRewards, 5, i => i < 8 ? 5 : 3),
                listItemSpecialChest = Rewards(SpecialRewards, 10, i => SpecialPercents[i]) };

            var t = menu.transform;
            menu.topUIMenuPanel.Set("objNotiChest", Build.Object("NotiChest", menu.topUIMenuPanel.transform, false))
                .Set("objNotiChestVideo", Build.Object("NotiChestVideo", menu.topUIMenuPanel.transform, false));
            var notEnough = Build.Object("PanelNotEnoughDiamond", t, false);
            Build.Text("TxtNotEnough", notEnough.transform, "Not enough diamonds");
            // The close button only hides this panel; nothing here ever shows it, apart from the
            // menu through the panelNotEnoughDiamond reference set below.
            Build.Button("BtnCloseNotEnough", notEnough.transform, "X").onClick.AddListener(() => notEnough.SetActive(false));
            menu.Set("panelNotEnoughDiamond", notEnough);
            Build.Button("BtnChest", t, "Chests").onClick.AddListener(menu.ShowPanelChest);
            // The chest panel and the open-chest popup each build their own canvas and are stored
            // on the menu.
            menu.chestController = ChestPanel();
            menu.Set("uiOpenChestController", OpenChestPopup());
        }

        /// <summary>
        /// A reel cell made of an icon image and a quantity text; it is used for the reel template,
        /// the popup's reward cell and the ten-chest moving item.
        /// </summary>
        static T Cell<T>(string name) where T : EnhancedScrollerCellView
        {
            var cell = Build.Add<T>(name);
            cell.Set("imgIcon", Build.Add<Image>("ImgIcon", cell.transform)).Set("txtQuanity", Build.Text("TxtQuantity", cell.transform));
            return cell;
        }

        /// <summary>
        /// A bare RectTransform child with default size, attached without keeping its world
        /// position.
        /// </summary>
        static RectTransform Rect(string name, Transform parent)
        {
            var rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
            rect.SetParent(parent, false);
            return rect;
        }

        /// <summary>A horizontal looping reel of 100-wide cells, 500 wide.</summary>
        static EnhancedScroller Reel(string name, Transform parent, out ScrollRect rect)
        {
            // The scroller loops, and its ScrollRect is handed back through the out parameter so
            // the caller can give both to the same controller.
            var scroller = Build.Add<EnhancedScroller>(name, parent);
            scroller.loop = true;
            rect = scroller.gameObject.AddComponent<ScrollRect>();
            rect.viewport = Rect("Viewport", scroller.transform);
            rect.viewport.sizeDelta = new Vector2(500, 100);
            // The content sits inside the 500 by 100 viewport, which is the area the reel shows.
            rect.content = Rect("Content", rect.viewport);
            return scroller;
        }

        static UIChestController ChestPanel()
        {
            var panel = Build.Canvas<UIChestController>("PanelChest");
            var t = panel.transform;
            // The canvas starts disabled, so the panel is not drawn until something turns it on.
            panel.GetComponent<Canvas>().enabled = false;
            panel.sprRewardSpecial = Build.Sprite("reward_special");
            panel.sprACE = Build.Sprite("ace");
            panel.btnBack = Build.Button("BtnBackChest", t, "Back");
            panel.btnDroprate = Build.Button("BtnDropRate", t, "Drop rate");
            panel.btnOneChest = Build.Button("BtnOneChest", t, "Open 1");
            panel.imgBtnOneChest = panel.btnOneChest.GetComponent<Image>();
            panel.btnTenChest = Build.Button("BtnTenChest", t, "Open many");
            panel.gEnoughKey = Build.Object("EnoughKey", t);
            // The special button is a child of the EnoughKey group, so showing or hiding that
            // group shows or hides the button with it.
            panel.btnSpecialChest = Build.Button("BtnSpecialChest", panel.gEnoughKey.transform, "Special");
            panel.btnInfoSpecialChest = Build.Button("BtnInfoSpecialChest", t, "?");
            panel.gNotEnoughKey = Build.Object("NotEnoughKey", t);
            panel.imgProgressKeyChest = Build.Add<Image>("ImgProgressKey", panel.gNotEnoughKey.transform);
            panel.txtProgressKeyChest = Build.Text("TxtProgressKey", panel.gNotEnoughKey.transform);
            // The free, video, video auto-open and diamond states are all children of the
            // one-chest button, each a separate object for the controller to switch between.
            panel.gFree_OneChest = Build.Object("FreeOneChest", panel.btnOneChest.transform);
            panel.txtFreeOneChest = Build.Text("TxtFreeOneChest", panel.gFree_OneChest.transform);
            panel.gVideo_OneChest = Build.Object("VideoOneChest", panel.btnOneChest.transform);
            panel.gVideoAutoOpen_OneChest = Build.Object("VideoAutoOpenOneChest", panel.btnOneChest.transform);
            panel.gDiamond_OneChest = Build.Object("DiamondOneChest", panel.btnOneChest.transform);
            panel.txtPriceOneChest = Build.Text("TxtPriceOneChest", panel.gDiamond_OneChest.transform);
            panel.txtTimeVideo = Build.Text("TxtTimeVideo", t);
            panel.txtPriceTenChest = Build.Text("TxtPriceTenChest", panel.btnTenChest.transform);
            panel.txtNumChest = Build.Text("TxtNumChest", panel.btnTenChest.transform);
            panel.txtNumChest_ = Build.Text("TxtOpenX", panel.btnTenChest.transform);
            panel.imgRewardSpecial = Build.Add<Image>("ImgRewardSpecial", t);
            // The info popup sits on the special reward's image and is opened by the separate "?"
            // button.
            panel.infoRewardSpecial = panel.imgRewardSpecial.gameObject.AddComponent<ElementPopupInfo>();
            panel.infoRewardSpecial.btnInfo = panel.btnInfoSpecialChest;

            var drop = Build.Add<UIDropChest>("PanelDropRate", t, false);
            // The drop-rate row is a factory passed to EngineHost.Asset, and the resulting asset
            // is given to the drop panel as the prefab for both of its lists.
            var rowPrefab = EngineHost.Asset(() =>
            {
                var row = Build.Add<ElementItemDropChest>("ElementItemDropChest");
                row.imgIcon = Build.Add<Image>("ImgIcon", row.transform);
                row.txtDropRate = Build.Text("TxtDropRate", row.transform);
                row.txtQuantity = Build.Text("TxtQuantity", row.transform);
                return row;
            });
            drop.Set("btnClose", Build.Button("BtnCloseDropRate", drop.transform, "X")).Set("btnOK", Build.Button("BtnOkDropRate", drop.transform, "OK"))
                .Set("prefab", rowPrefab).Set("contentItemSpecial", Build.Object("ListSpecial", drop.transform).transform)
                .Set("contentItemNormal", Build.Object("ListNormal", drop.transform).transform);
            // The chest panel only keeps the drop panel's GameObject, which it can switch on and
            // off.
            panel.gDroprate = drop.gameObject;

            ScrollRect rect;
            // The reel and its ScrollRect go to the same ItemChestController, with a cell factory
            // of its own.
            var reel = Reel("ChestReel", t, out rect);
            panel.itemChestController = reel.gameObject.AddComponent<ItemChestController>();
            panel.itemChestController.Set("scroller", reel).Set("scrolRect", rect)
                .Set("cellViewPrefab", EngineHost.Asset(() => Cell<ElementItemChest>("ElementItemChest")));
            return panel;
        }

        static UIOpenChestController OpenChestPopup()
        {
            var popup = Build.Canvas<UIOpenChestController>("PopupOpenChest");
            var t = popup.transform;
            // Like the chest panel, the popup's canvas starts disabled.
            popup.GetComponent<Canvas>().enabled = false;
            popup.btnOpenNow = Build.Button("BtnOpenNow", t, "Open now");
            popup.btnClose = Build.Button("BtnCloseOpenChest", t, "X");
            popup.imgBtnClose = popup.btnClose.GetComponent<Image>();
            popup.btnOneChest = Build.Button("BtnOpenOneAgain", t, "Open 1");
            popup.imgBtnOneChest = popup.btnOneChest.GetComponent<Image>();
            popup.imgDiamondOneChest = Build.Add<Image>("ImgDiamond", popup.btnOneChest.transform);
            popup.txtPriceOneChest = Build.Text("TxtPriceOneChest", popup.btnOneChest.transform);
            popup.gFree_OneChest = Build.Object("FreeOneChest", popup.btnOneChest.transform);
            popup.txtFreeOneChest = Build.Text("TxtFreeOneChest", popup.gFree_OneChest.transform);
            popup.gVideo_OneChest = Build.Object("VideoOneChest", popup.btnOneChest.transform);
            popup.gDiamond_OneChest = Build.Object("DiamondOneChest", popup.btnOneChest.transform);
            popup.btnTenChest = Build.Button("BtnOpenTenAgain", t, "Open many");
            popup.imgBtnTenChest = popup.btnTenChest.GetComponent<Image>();
            popup.imgDiamondTenChest = Build.Add<Image>("ImgDiamond", popup.btnTenChest.transform);
            popup.txtPriceTenChest = Build.Text("TxtPriceTenChest", popup.btnTenChest.transform);
            popup.txtNumChest = Build.Text("TxtNumChest", popup.btnTenChest.transform);
            popup.transSellection = Build.Object("Selection", t).transform;

            ScrollRect rect;
            var reel = Reel("OpenChestReel", t, out rect);
            // A single reward cell is kept as a hidden child of the popup, separate from the cells
            // the reel's template produces.
            var reward = Cell<ElementItemChest>("RewardCell");
            reward.transform.SetParent(t, false);
            reward.gameObject.SetActive(false);
            popup.Set("scroller", reel).Set("scrolRect", rect).Set("cellView", reward)
                .Set("cellViewPrefab", EngineHost.Asset(() => Cell<ElementItemChest>("ElementItemChest")))
                .Set("indexTarget", 0).Set("indexBeforeTarget", 24).Set("tweenType", EnhancedScroller.TweenType.easeOutQuad);

            // The ten-chest view starts inactive and holds a hidden moving item, a Start marker
            // and ten display slots.
            var x10 = Build.Add<UIChestX10>("ChestX10", t, false);
            x10.pos = Build.Object("Start", x10.transform).transform;
            x10.itemMove = Cell<ElementItemChest>("ItemMove");
            x10.itemMove.transform.SetParent(x10.transform, false);
            x10.itemMove.gameObject.SetActive(false);
            x10.listItem = new List<ElementItemChestView>();
            for (int i = 0; i < 10; i++)
            {
                var slot = Build.Add<ElementItemChestView>("Slot" + i, x10.transform);
                // Each slot's icon and quantity text sit under a Content object that is built with
                // the false flag, separate from the slot itself.
                slot.content = Build.Object("Content", slot.transform, false);
                slot.imgIcon = Build.Add<Image>("ImgIcon", slot.content.transform);
                slot.txtQuanity = Build.Text("TxtQuantity", slot.content.transform);
                // The slots form a row 100 apart at y -200, so slot 0 is at x 0 and slot 9 at x
                // 900.
                slot.transform.localPosition = new Vector3(i * 100, -200, 0);
                x10.listItem.Add(slot);
            }
            popup.uiChestX10 = x10;
            return popup;
        }
    }
}
