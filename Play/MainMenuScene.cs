// Host content: the main menu scene (build index 1) and the game's data assets (ship, wingman and
// satellite data, the UI art configs), filled with plain values as the asset files would be.
// Art is a blank placeholder.
using System;
using System.Collections.Generic;
using SkyForce;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Fills GameManager's data assets and builds the main menu. GameData creates the UI art
    /// config, player data, one PlayerData per TypeAircraft, three wingmen, and three satellites
    /// with their upgrade prices. It then adds the first three gift sprites and hands over to
    /// GiftEventScene.GameData, which adds the rest. Scene builds the menu canvas, its lobby art
    /// configs, the top panels, the row templates and lists, and a hangar with one showcase ship
    /// per aircraft type plus wingman and weapon showcases. It then calls the other scene builders,
    /// which hang their parts on the same menu. Sprite arrays follow enum or list order, so their
    /// indices match the data they show.
    /// </summary>
    public static class MainMenuScene
    {
        /// <summary>
        /// CountSE matches the three SEData entries and CountSatellite the three satellites.
        /// CountAE also sets how many AEData entries PvpScene.GameData creates.
        /// </summary>
        public const int CountAE = 4, CountSE = 3, CountSatellite = 3;
        /// <summary>
        /// Six diamond prices, each double the last: 50, 100, 200, 400, 800, 1600.
        /// </summary>
        public static readonly int[] DiamondUpgradeSkill = { 50, 100, 200, 400, 800, 1600 };

        /// <summary>
        /// Names are numbered from 0, so Sprites("ae", 4) gives ae0, ae1, ae2 and ae3.
        /// </summary>
        static Sprite[] Sprites(string name, int count)
        {
            var sprites = new Sprite[count];
            for (int i = 0; i < count; i++) sprites[i] = Build.Sprite(name + i);
            return sprites;
        }

        /// <summary>The data assets GameManager holds.</summary>
        public static void GameData(GameManager gameManager)
        {
            var dataUI = ScriptableObject.CreateInstance<DataUI>();
            dataUI.sprRareDisableShip = Build.Sprite("rare_locked");
            dataUI.sprRareEnableShip = Array.ConvertAll((TypeRare[])Enum.GetValues(typeof(TypeRare)), r => Build.Sprite("rare_" + r));
            // The same ship name array drives both the sprite names and the PlayerData names, so
            // index i in each refers to the same aircraft.
            var ships = Enum.GetNames(typeof(TypeAircraft));
            dataUI.spriteShipEnable = Array.ConvertAll(ships, s => Build.Sprite("ship_" + s));
            gameManager.dataUI = dataUI;

            gameManager.dataPlayer = ScriptableObject.CreateInstance<DataPlayer>();
            gameManager.dataPlayer.speedSE = 1.5f;

            gameManager.dataLevelPlayer = ScriptableObject.CreateInstance<ListPlayerData>();
            gameManager.dataLevelPlayer.listPlayerData = new List<PlayerData>(Array.ConvertAll(ships, s => new PlayerData { name = s }));

            gameManager.listSEData = ScriptableObject.CreateInstance<ListSEData>();
            gameManager.listSEData.listSEData = new List<SEData>
            {
                new SEData { name = "Bee", atkStart = 10, atkUP = 2, typeRare = TypeRare.C },
                new SEData { name = "Mosquito", atkStart = 14, atkUP = 3, typeRare = TypeRare.B },
                new SEData { name = "Fly", atkStart = 20, atkUP = 4, diamondUnlock = 300, typeRare = TypeRare.A },
            };

            gameManager.satelliteData = ScriptableObject.CreateInstance<ListSatelliteData>();
            gameManager.satelliteData.listDataSatellite = new List<DataSatellite>
            {
                new DataSatellite { name = "Doran", hpsUpForShip = 5, atksUpForShip = 5, isUnlockByCoin = true, priceUnlock = 1000, typeRare = TypeRare.B },
                new DataSatellite { name = "FireRing", hpsUpForShip = 8, atksUpForShip = 6, priceUnlock = 2000, typeRare = TypeRare.A },
                new DataSatellite { name = "VT1", hpsUpForShip = 10, atksUpForShip = 10, priceUnlock = 5000, typeRare = TypeRare.S },
            };
            // The static array is copied into a new list, so the asset never shares it.
            gameManager.satelliteData.upgradeData = new InfoUpgradeData { diamondUpgradeSkill = new List<int>(DiamondUpgradeSkill) };

            // This adds gift0 to gift2; GiftEventScene.GameData then adds the remaining sprites
            // from index 3 on.
            gameManager.objectPooler.listSpriteGift.AddRange(Sprites("gift", 3));
            GiftEventScene.GameData(gameManager);
        }

        public static void Scene()
        {
            var menu = Build.Canvas<UIMainMenuController>("MainMenu");
            var t = menu.transform;
            menu.gameObject.AddComponent<EventSaleManager>();
            menu.Set("updateMainMenuController", menu.gameObject.AddComponent<UpdateMainMenuController>());

            var aeConfig = ScriptableObject.CreateInstance<DataUIAELobbyConfig>();
            aeConfig.imgEnableAE = Sprites("ae", CountAE);
            aeConfig.imgDisableAE = Sprites("ae_locked", CountAE);
            var seConfig = ScriptableObject.CreateInstance<DataUISELobbyConfig>();
            seConfig.imgEnableSE = Sprites("se", CountSE);
            seConfig.imgDisableSE = Sprites("se_locked", CountSE);
            var satConfig = ScriptableObject.CreateInstance<DataUISatelliteLobbyConfig>();
            // The skill count comes from the enum and sizes both the skill sprite arrays and the
            // skill rows below.
            int skills = Enum.GetValues(typeof(TypeSkillSatellite)).Length;
            satConfig.imgEnableSkillSatellite = Sprites("skill", skills);
            satConfig.imgDisableSkillSatellite = Sprites("skill_locked", skills);
            satConfig.imgEnableSatellite = Sprites("satellite", CountSatellite);
            satConfig.imgDisableSatellite = Sprites("satellite_locked", CountSatellite);
            menu.dataLobby = new DataLobby { dataUIAELobby = aeConfig, dataUISELobby = seConfig, dataUISatelliteLobbyConfig = satConfig };

            menu.topUIMenuPanel = Build.Add<TopUIMenuPanel>("TopPanel", t);
            menu.topUIMenuPanel.Set("txtTimeReward", Build.Text("TxtTimeReward", menu.topUIMenuPanel.transform))
                .Set("objRewardReady", Build.Object("RewardReady", menu.topUIMenuPanel.transform, false)).timeReward = 5f;
            menu.uiTopMainMenu = Build.Add<UITopMainMenu>("TopBar", t);
            menu.uiTopMainMenu.Set("txtEnergy", Build.Text("TxtEnergy", menu.uiTopMainMenu.transform))
                .Set("txtTimeEnergy", Build.Text("TxtTimeEnergy", menu.uiTopMainMenu.transform)).Set("timeRecoverEnergy", 10f);
            menu.questController = Build.Add<QuestController>("Quests", t);
            menu.questController.Set("txtTimeReset", Build.Text("TxtTimeReset", menu.questController.transform))
                .Set("txtTimeVideo", Build.Text("TxtTimeVideo", menu.questController.transform))
                .Set("objVideoReady", Build.Object("VideoReady", menu.questController.transform, false)).timeVideo = 30f;

            // Only the AE template is built on a button; the SE and satellite templates are plain
            // objects.
            menu.Set("elementAE", EngineHost.Asset(() => Row<ElementAE>("ElementAE", true)));
            menu.Set("contentAE", Build.Object("ListAE", t).transform);
            menu.Set("elementSE", EngineHost.Asset(() => Row<ElementSE>("ElementSE", false)));
            menu.Set("contentSE", Build.Object("ListSE", t).transform);
            menu.Set("elementSatellite", EngineHost.Asset(() => Row<ElementSatellite>("ElementSatellite", false)));
            menu.Set("contentSatellite", Build.Object("ListSatellite", t).transform);
            var skillList = Build.Object("ListSkillSatellite", t).transform;
            var skillRows = new ElementSkillSatellite[skills];
            // The rows use the integers 0 to skills−1 cast to TypeSkillSatellite, each named after
            // its value.
            for (int i = 0; i < skills; i++)
            {
                var row = Build.Add<ElementSkillSatellite>("Skill" + (TypeSkillSatellite)i, skillList);
                row.type = (TypeSkillSatellite)i;
                row.Set("txtLevel", Build.Text("TxtLevel", row.transform)).Set("imgSkill", Build.Add<Image>("ImgSkill", row.transform))
                    .Set("objNoti", Build.Object("Noti", row.transform));
                skillRows[i] = row;
            }
            menu.Set("listSkillSatellite", skillRows);

            var hangar = Build.Object("Hangar", t).transform;
            var shipList = Build.Add<ListShipLobby>("ListShipLobby", hangar);
            var ships = (TypeAircraft[])Enum.GetValues(typeof(TypeAircraft));
            // One device per aircraft type, each built inactive by Ship.
            shipList.listAirCraft = Array.ConvertAll(ships, s => Ship(s, shipList.transform));
            menu.Set("listShipLobby", shipList);
            // Two wingman showcases stand side by side at x −1 and x 1.
            menu.Set("listSEShowcase", new[] { Wingman<BeeSELobby>("WingmanBee", hangar, -1f), Wingman<MosquitoSELobby>("WingmanMosquito", hangar, 1f) });

            // Four weapons, matching CountAE; all stand at (2, −2).
            menu.Set("listAEShowcase", new AELobby[] { Weapon<BurstGunLobby>(hangar), Weapon<GrenadeLauncherLobby>(hangar), Weapon<LaserRodLobby>(hangar), Weapon<SixGunLobby>(hangar) });

            menu.Set("popupInfoFragShip", FragShipPopup());
            menu.Set("popupInfoRewardShip", RewardShipPopup());
            Build.Button("BtnInfoFragShip", t, "Frag ship").onClick.AddListener(() => menu.ShowPopupInfoFragShip(true, 10, 0));
            Build.Button("BtnInfoRewardShip", t, "Reward ship").onClick.AddListener(() => menu.ShowPopupInfoRewardShip(true, 0, (int)TypeAircraft.Lark, 5));
            Build.Button("BtnInfoCoin", t, "Coin").gameObject.AddComponent<ElementPopupInfo>().typeItem = TypeTitleInfo.COIN;
            // This call needs dataLobby, topUIMenuPanel and uiTopMainMenu, all of which are set
            // above.
            GiftEventScene.Scene(menu);

            TutorialScene.MainMenu(menu);
            BossZone11.MainMenu(menu.transform);

            ChestScene.Scene(menu);

            ShopScene.Scene(menu);

            ChatScene.Build(menu);

            PvpScene.MainMenu(menu);
        }

        static T Row<T>(string name, bool withButton) where T : ElementShip
        {
            // With a button, the row component goes on the button's own GameObject, so the
            // GetComponent below finds that button.
            var row = withButton ? Build.Button(name, null).gameObject.AddComponent<T>() : Build.Add<T>(name);
            row.Set("imgShip", Build.Add<Image>("ImgShip", row.transform)).Set("imgRare", Build.Add<Image>("ImgRare", row.transform))
                .Set("objSelect", Build.Object("Select", row.transform));
            if (withButton) row.Set("btn", row.GetComponent<Button>());
            return row;
        }

        /// <summary>
        /// The shot gets a bare UbhBullet asset as its bullet prefab, and the returned controller's
        /// bullet refers to that shot.
        /// </summary>
        static BulletController Gun(Transform parent, string name)
        {
            var gun = Build.Add<BulletController>(name, parent);
            var shot = gun.gameObject.AddComponent<UbhLinearShot>();
            shot.m_bulletPrefab = EngineHost.Asset(() => Build.Add<UbhBullet>("Bullet").gameObject);
            gun.bullet = shot;
            return gun;
        }

        static ActiveShipDevice Ship(TypeAircraft type, Transform parent)
        {
            var device = Build.Add<ActiveShipDevice>("Ship" + type, parent, false);
            var skeleton = Build.Add<Spine.Unity.SkeletonAnimation>("Skeleton", device.transform);
            var idle = skeleton.gameObject.AddComponent<AnimIdleShipLobby>();
            idle.ANI_IDLE = "idle";
            idle.ANI_TRAIL = "trail";
            idle.Set("skeletonAnimation", skeleton);
            ShipLobby ship;
            BaseBulletController gun;
            // Parrot gets a MultiBulletController with five waves, each taken from its own Gun.
            // Every other ship gets a single Gun. Dragonfly gets its own ShipLobby subclass,
            // Thunder's comes from HangarThunder.Ship, and the rest use plain ShipLobby.
            if (type == TypeAircraft.Parrot)
            {
                ship = device.gameObject.AddComponent<ParrotAircraftLobby>();
                var multi = Build.Add<MultiBulletController>("Gun", device.transform);
                multi.listWave = new List<UbhBaseShot>();
                for (int i = 0; i < 5; i++) multi.listWave.Add(Gun(multi.transform, "Wave" + i).bullet);
                gun = multi;
            }
            else
            {
                ship = type == TypeAircraft.Dragonfly ? device.gameObject.AddComponent<DragonflyAircraftLobby>() : type == TypeAircraft.Thunder ? HangarThunder.Ship(device) : device.gameObject.AddComponent<ShipLobby>();
                gun = Gun(device.transform, "Gun");
            }
            // Every showcase ship fires on the same 0.2 timeShot through whichever gun was chosen
            // above.
            ship.infoShip = new InfoShip { baseBulletController = gun, timeShot = 0.2f };
            device.shipLobby = ship;
            return device;
        }

        static ElementSEMainMenu Wingman<T>(string name, Transform parent, float x) where T : SELobby
        {
            var showcase = Build.Add<ElementSEMainMenu>(name, parent);
            showcase.transform.position = new Vector3(x, -1f, 0);
            var se = showcase.gameObject.AddComponent<T>();
            se.baseBulletController = Gun(showcase.transform, "Gun");
            se.Set("timeShotCountdown", 0.5f);
            showcase.seLobby = se;
            return showcase;
        }

        static AELobby Weapon<T>(Transform parent) where T : AELobby
        {
            // The Lobby suffix is dropped from the type name, so BurstGunLobby becomes
            // WeaponBurstGun.
            var weapon = Build.Add<T>("Weapon" + typeof(T).Name.Replace("Lobby", ""), parent);
            weapon.transform.position = new Vector3(2f, -2f, 0);
            weapon.baseBulletController = Gun(weapon.transform, "Gun");
            weapon.Set("timeShotCountdown", 0.3f);
            return weapon;
        }

        static PopupInfoFragShip FragShipPopup()
        {
            var popup = Build.Canvas<PopupInfoFragShip>("PopupInfoFragShip");
            var t = popup.transform;
            // The popup is hidden by disabling its Canvas, which keeps the GameObject and its
            // script active.
            popup.GetComponent<Canvas>().enabled = false;
            popup.Set("imgFragShip", Build.Add<Image>("ImgFragShip", t)).Set("txtTip", Build.Text("TxtTip", t))
                .Set("txtLevel", Build.Text("TxtLevel", t)).Set("txtTimeReset", Build.Text("TxtTimeReset", t))
                .Set("btnClose", Build.Button("BtnCloseFragShip", t, "X"));
            return popup;
        }

        static PopupInfoRewardShip RewardShipPopup()
        {
            var popup = Build.Canvas<PopupInfoRewardShip>("PopupInfoRewardShip");
            var t = popup.transform;
            popup.GetComponent<Canvas>().enabled = false;
            popup.Set("txtDescription", Build.Text("TxtDescription", t)).Set("txtNameShip", Build.Text("TxtNameShip", t))
                .Set("txtLvl", Build.Text("TxtLvl", t)).Set("iconShip", Build.Add<Image>("IconShip", t))
                .Set("btnClose", Build.Button("BtnCloseRewardShip", t, "X"));
            return popup;
        }

        /// <summary>The Resources prefab of the item info popup.</summary>
        public static GameObject InfoDetailPrefab()
        {
            // Unlike the other popups, this canvas is left enabled.
            var popup = Build.Canvas<PopupInfoDetail>("PopupInfoDetail");
            popup.Set("txtTitle", Build.Text("TxtTitle", popup.transform)).Set("txtDescription", Build.Text("TxtDescription", popup.transform));
            return popup.gameObject;
        }
    }
}
