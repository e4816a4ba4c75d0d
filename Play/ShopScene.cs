// Host content of the shop: the main menu's shop canvas with its pack rows, VIP row and
// VIP detail, the shop button and the diamond sale banner; the IAP and VIP data assets, the store's
// prices and the remote config's diamond sale, as the asset files and services would give them.
using System;
using System.Collections.Generic;
using AlroRex.Sdk.Services.Interfaces;
using AlroRex.Sdk.Services.Manager;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// GameData fills the store and VIP data on the GameManager; Scene builds the shop UI inside a
    /// main menu that it is given.
    /// </summary>
    public static class ShopScene
    {
        /// <summary>
        /// These are the diamonds bought to reach VIP 1 through VIP 8, in order; the shop's VIP
        /// detail lists each level with its amount.
        /// </summary>
        public static readonly int[] DiamondsVip = { 100, 300, 600, 1000, 2000, 4000, 8000, 15000 };
        /// <summary>
        /// Both arrays are indexed by (int)IdPackIap, so each pack's value must lie between 0 and 3
        /// or GameData throws; a pack with value 2, for example, gives 1200 diamonds at $9.99.
        /// </summary>
        static readonly int[] Diamonds = { 100, 550, 1200, 3000 };
        static readonly string[] Prices = { "$0.99", "$4.99", "$9.99", "$19.99" };

        public static void GameData(GameManager gameManager)
        {
            // The IAP config and controller are shared with the gifts' host content: made once.
            if (gameManager.iapConfig == null) gameManager.iapConfig = ScriptableObject.CreateInstance<IapConfig>();
            if (gameManager.iapController == null) gameManager.iapController = gameManager.gameObject.AddComponent<IapController>();
            var config = gameManager.iapConfig;
            // The dictionary is rebuilt on each call, so the packs below replace any earlier
            // entries.
            config.dictInfoPackage = new Dictionary<IdPackIap, InfoPackage>();
            foreach (IdPackIap id in Enum.GetValues(typeof(IdPackIap)))
            {
                // For a pack named Diamonds1 the store id is pack_diamonds1, while the InfoPackage
                // name below keeps the case, pack_Diamonds1; every pack is consumable.
                var product = new InAppProduct { name = id.ToString(), productId = "pack_" + id.ToString().ToLowerInvariant(), productType = UnityEngine.Purchasing.ProductType.Consumable };
                config.dictInfoPackage[id] = new InfoPackage { name = "pack_" + id, product = product,
                    listRewardPack = new List<RewardPack> { new RewardPack { type = TypeGift.Diamond, amount = Diamonds[(int)id] } } };
                // The price is stored under the same store id, so a price lookup by the product's
                // id finds it.
                InAppPurchaseManager.Instance.Prices[product.productId] = Prices[(int)id];
            }
            gameManager.dataVip = ScriptableObject.CreateInstance<DataVip>();
            gameManager.dataVip.listDiamondsVip = new List<int>(DiamondsVip);
            gameManager.dataPlayer.numberItemMove = 10;
            gameManager.dataPlayer.offsetXInstanceItemMove = 1f;
            gameManager.dataPlayer.offsetYInstanceItemMove = 1f;
            // The sale window opened a day before this code runs and closes three days after, so
            // the sale is live at once; the invariant culture keeps the slash and colon separators
            // under any device locale.
            RocketRemoteConfig.values["sale_diamond"] = "{\"minLevelShow\":1,\"percentSaleOff\":30,\"diamond\":100,\"startDate\":\""
                + DateTime.Now.AddDays(-1).ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "\",\"endDate\":\"" + DateTime.Now.AddDays(3).ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "\"}";
        }

        public static void Scene(UIMainMenuController menu)
        {
            var t = menu.transform;
            // The shop button opens the panel through the menu's own OpenPanelIAP.
            Build.Button("BtnShop", t, "Shop").onClick.AddListener(menu.OpenPanelIAP);
            menu.uiTopMainMenu.Set("iconDiamond", Build.Object("IconDiamond", menu.uiTopMainMenu.transform).transform);

            // The sale banner is a button that carries ElementEventSale on the same object, which
            // is why btnEvent is read back with GetComponent.
            var sale = Build.Button("BtnEventSale", t).gameObject.AddComponent<ElementEventSale>();
            sale.btnEvent = sale.GetComponent<Button>();
            sale.iconEvent = Build.Add<Image>("IconEvent", sale.transform);
            sale.bgEvent = Build.Add<Image>("BgEvent", sale.transform);
            sale.timeEnd = Build.Text("TxtTimeEnd", sale.transform);
            sale.txtDes = Build.Text("TxtDesSale", sale.transform);
            sale.txtNoti = Build.Text("TxtNotiSale", sale.transform);
            // The menu object must already carry an EventSaleManager; GetComponent gives null if
            // it does not.
            menu.GetComponent<EventSaleManager>().Set("elementSaleDiamond", sale);

            var shop = Build.Canvas<ShopIAP>("ShopIAP");
            var s = shop.transform;
            // The shop canvas starts hidden; only its Canvas is turned off, so the components on
            // it stay enabled.
            shop.GetComponent<Canvas>().enabled = false;
            menu.Set("shopIAP", shop);
            shop.btnBack = Build.Button("BtnBackShop", s, "Back");
            shop.Set("objX2Diamond", Build.Object("X2Diamond", s, false)).Set("btnDetailVip", Build.Button("BtnDetailVip", s, "VIP"));

            var vip = Build.Add<ElementVip>("ElementVip", s);
            var progress = Build.Add<Image>("ProgressVip", vip.transform);
            progress.type = Image.Type.Filled;
            vip.Set("objNoVip", Build.Object("NoVip", vip.transform, false)).Set("objVip", Build.Object("Vip", vip.transform, false))
                .Set("txtSuggestVip", Build.Text("TxtSuggestVip", vip.transform)).Set("txtCountDiamonds", Build.Text("TxtCountDiamonds", vip.transform))
                .Set("txtVip", Build.Text("TxtVip", vip.transform)).Set("imgProgressVip", progress);
            // Set returns the component, so the DetailVipController added here gets its elementVip
            // first and is then handed to the shop.
            shop.Set("detailVipController", shop.gameObject.AddComponent<DetailVipController>().Set("elementVip", vip));

            var list = Build.Object("ListShopIAP", s);
            var rows = new List<ElementShopPurchase>();
            // Only these three packs get a row, even though GameData prices every IdPackIap value.
            foreach (IdPackIap id in new[] { IdPackIap.Diamonds1, IdPackIap.Diamonds2, IdPackIap.Diamonds3 })
            {
                var row = Build.Add<ElementShopPurchase>("ElementShopPurchase" + (int)id, list.transform);
                row.type = id;
                row.Set("txtNamePack", Build.Text("TxtNamePack", row.transform)).Set("txtNumberDiamond", Build.Text("TxtNumberDiamond", row.transform))
                    .Set("txtPrice", Build.Text("TxtPrice", row.transform)).Set("btnBuy", Build.Button("BtnBuy" + (int)id, row.transform, "Buy"));
                rows.Add(row);
            }
            shop.Set("listElementShopPurchase", rows).Set("objShopIAP", list);

            var detail = Build.Object("DetailVip", s, false);
            // One line is added per VIP level, running from VIP 1: 100 diamonds bought to VIP 8:
            // 15000 diamonds bought.
            for (int i = 0; i < DiamondsVip.Length; i++)
                Build.Text("TxtDetailVip" + (i + 1), detail.transform, string.Format("VIP {0}: {1} diamonds bought", i + 1, DiamondsVip[i]));
            shop.Set("objDetailVip", detail);
        }
    }
}
