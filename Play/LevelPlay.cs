// Host content of level play: the GamePlay scene's level controller, ship, map and panels, and
// the levels' data (waves of enemies on paths) as the scene file would hold them.
using System.Collections.Generic;
using AlroRex.Sdk.Services.Manager;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Builds level play. GameManagerLevelPlay places four screen-edge markers on the kept
    /// GameManager and adds boss mode. BuildGamePlay creates the GamePlay scene in order: server
    /// config; the game controller with its pool, input and items; the map; the player ship; the
    /// levels; then the in-game and top UI. The controller is the hub: each piece is assigned to
    /// one of its fields, and the later helpers (BoxDevicePlay.Join, the tutorial, the boss levels,
    /// the bomb) take the controller or its parts, so they must run after those fields are set.
    /// Levels 1 and 2 each use three follow-path waves.
    /// </summary>
    public static class LevelPlay
    {
        /// <summary>The screen's edges (children of the kept GameManager) and the boss mode.</summary>
        public static void GameManagerLevelPlay(GameManager gameManager)
        {
            var t = gameManager.transform;
            gameManager.tranSideLeft = Build.Object("SideLeft", t).transform;
            // The edges at x ±2.8 and y ±5 bound a 5.6 by 10 unit area centred on the origin.
            gameManager.tranSideLeft.position = new Vector3(-2.8f, 0, 0);
            gameManager.tranSideRight = Build.Object("SideRight", t).transform;
            gameManager.tranSideRight.position = new Vector3(2.8f, 0, 0);
            gameManager.tranSideTop = Build.Object("SideTop", t).transform;
            gameManager.tranSideTop.position = new Vector3(0, 5f, 0);
            gameManager.tranSideBottom = Build.Object("SideBottom", t).transform;
            gameManager.tranSideBottom.position = new Vector3(0, -5f, 0);
            gameManager.gameObject.AddComponent<ModeBossController>();
            // ShipPlay.PassiveData runs last, after the edges and the boss mode are in place.
            ShipPlay.PassiveData(gameManager);
        }

        public static void BuildGamePlay()
        {
            var config = Build.Add<ServerConfigManager>("ServerConfigManager");
            config.Config.genaralConfig.spawn = new[] { 10, 20, 40 };

            var controller = Build.Add<GameController>("GameController");
            var go = controller.gameObject;
            controller.poolController = go.AddComponent<PoolController>();
            controller.playerInput = go.AddComponent<PlayerInput>();
            // The pool is filled as soon as PoolController exists and before the levels that
            // reference enemy prefabs are built.
            EnemyPlay.Pool(controller.poolController);

            controller.itemController = ShipPlay.Items(go);

            var map = Build.Add<MapController>("Map");
            map.background = Build.Object("Background", map.transform).transform;
            // The cloud cover starts inactive and moves at 12, against 2 for the glow clouds
            // below.
            map.moveBgStart = Build.Add<MoveBgStartGame>("CloudCover", map.transform, false);
            map.moveBgStart.Set("speed", 12f);
            map.cloundStart = EngineHost.Asset(() => Build.Object("CloudStart"));
            var glow = Build.Add<MoveGlowClound>("GlowClouds", map.transform);
            glow.Set("speed", 2f).Set("listGlowClound", new List<Transform>
            {
                Build.Object("GlowCloud1", glow.transform).transform,
                Build.Object("GlowCloud2", glow.transform).transform,
            });
            controller.mapController = map;

            var ship = ShipPlay.Ship();
            // Player is a built-in Unity tag, so tag lookups find this ship. The Rigidbody2D is
            // what lets its 2D collider report contacts with the enemies' colliders, which use the
            // same 0.4 radius.
            ship.tag = "Player";
            ship.gameObject.AddComponent<Rigidbody2D>();
            ship.gameObject.AddComponent<CircleCollider2D>().radius = 0.4f;
            controller.shipController = ship;

            // listLevel order follows the order of these calls: Level1, Level2, the zone 11
            // levels, then the octopus crab levels. The zone 9 and 10 levels are added last, after
            // the UI and tutorial.
            controller.listLevel.Add(Level1());
            controller.listLevel.Add(Level2());
            BossZone11.Levels(controller);
            BossOctopusCrab.Levels(controller);

            var ingame = Build.Canvas<UIIngame>("UIIngame");
            ingame.btTapToStart = Build.Button("BtnTapToStart", ingame.transform, "Tap to start");
            ingame.uiWinController = Build.Add<UIWinController>("UIWin", ingame.transform, false);
            ingame.uiWinController.btReplay = Build.Button("BtnReplay", ingame.uiWinController.transform, "Replay");
            // The victory panel hangs on UIIngame, so the in-game canvas must exist first.
            // PvpScene.GamePlay only adds the separate PvP match controller.
            WarScene.VictoryPanel(ingame);
            PvpScene.GamePlay();

            var ui = Build.Canvas<UIController>("UIController");
            var top = Build.Add<TopUIPanel>("TopUIPanel", ui.transform);
            top.btnPause = Build.Button("BtnPause", top.transform, "II");
            top.imgPanelBG = Build.Add<Image>("PanelBG", top.transform);
            // The panel background is fully transparent.
            top.imgPanelBG.color = new Color(0, 0, 0, 0);
            top.txtCountDown = Build.Text("TxtCountDown", top.transform);
            top.txtCountDown.gameObject.SetActive(false);
            // btnResume lives inside the inactive pause panel, so it only shows when the panel is
            // shown.
            top.pausePanel = Build.Object("PausePanel", top.transform, false);
            top.btnResume = Build.Button("BtnResume", top.pausePanel.transform, "Resume");
            ui.topUIPanel = top;
            // Join needs both the item controller and the top panel, so it must follow the lines
            // that set them.
            BoxDevicePlay.Join(controller.itemController, top);
            ui.needBackupPanel = NeedBackup();
            ui.callForBackupPanel = Build.Object("CallForBackupPanel", ui.transform, false);
            ui.notEnoughDiamondsPanel = Build.Object("NotEnoughDiamondsPanel", ui.transform, false);
            ui.txtNotEnoughDiamonds = Build.Text("TxtDiamond", ui.notEnoughDiamondsPanel.transform);
            controller.uiController = ui;
            controller.tutorialController = TutorialScene.Tutorial();
            // Zone 9 and 10 run after uiController and tutorialController are set on the
            // controller.
            BossZone9And10.Levels(controller);


            // The bomb is built under the top panel's transform, so the top panel must already
            // exist.
            ShipPlay.Bomb(controller, top.transform);
        }

        static NeedBackupPanel NeedBackup()
        {
            var panel = Build.Canvas<NeedBackupPanel>("NeedBackupPanel");
            // Disabling only the Canvas hides the panel while its GameObject stays active, so its
            // scripts keep running.
            panel.GetComponent<Canvas>().enabled = false;
            var t = panel.transform;
            var diamond = Build.Button("BtnContinueDiamond", t, "Continue");
            // The diamond count text is a child of the continue button, so it shows and hides with
            // that button.
            panel.Set("btnClose", Build.Button("BtnClose", t, "X"))
                .Set("btnContinueDiamond", diamond)
                .Set("txtNumberDiamond", Build.Text("TxtNumberDiamond", diamond.transform))
                .Set("btnContinueVideo", Build.Button("BtnContinueVideo", t, "Watch video"))
                .Set("txtTime", Build.Text("TxtTime", t))
                .Set("txtRemainBackup", Build.Text("TxtRemainBackup", t))
                .Set("objDisableVideo", Build.Object("VideoDisabled", t, false));
            return panel;
        }

        /// <summary>Level 1: three waves of three R1 gunships on paths across the screen, then a rocket warning and a laser.</summary>
        static LevelController Level1()
        {
            var level = Build.Add<LevelController>("Level1");
            level.level = 1;
            level.transformPath = Build.Object("Paths", level.transform).transform;
            level.transformIsLand = Build.Object("Islands", level.transform).transform;
            level.listIsLand = new List<IslandData>();
            var house = Build.Add<MapHouseZone6>("MapHouse", level.transform);
            house.Fx_SunSight = Build.Object("Fx_SunSight", house.transform, false);
            // One R1 enemy asset is shared by all three paths.
            var enemy = EngineHost.Asset(EnemyPlay.EnemyR1);
            // Each path spawns three enemies, starting at 0, 2 and 4. The first two paths are
            // mirror images in x. The third enters at the top centre, dips to y 1 and leaves to
            // the right at x 4.
            level.listPath = new List<PathData>
            {
                Path(enemy, 0f, new Vector3(-2f, 6f), new Vector3(-1f, 2f), new Vector3(1.5f, -1f), new Vector3(2f, -7f)),
                Path(enemy, 2f, new Vector3(2f, 6f), new Vector3(1f, 2f), new Vector3(-1.5f, -1f), new Vector3(-2f, -7f)),
                Path(enemy, 4f, new Vector3(0f, 6f), new Vector3(0f, 1f), new Vector3(2f, 0f), new Vector3(4f, 0f)),
            };
            EnemyPlay.Level1Waves(level);
            return level;
        }

        /// <summary>Level 2, above the clouds: level 1's waves the other way round.</summary>
        static LevelController Level2()
        {
            var level = Build.Add<LevelController>("Level2");
            level.level = 2;
            // Only this level sets typeMap, choosing the cloud map.
            level.typeMap = SkyForce.TypeMap.Cloud;
            level.transformPath = Build.Object("Paths", level.transform).transform;
            level.transformIsLand = Build.Object("Islands", level.transform).transform;
            level.listIsLand = new List<IslandData>();
            var enemy = EngineHost.Asset(Enemy);
            // Compared with level 1, the first two paths swap places and the third is mirrored so
            // it leaves to the left at x −4.
            level.listPath = new List<PathData>
            {
                Path(enemy, 0f, new Vector3(2f, 6f), new Vector3(1f, 2f), new Vector3(-1.5f, -1f), new Vector3(-2f, -7f)),
                Path(enemy, 2f, new Vector3(-2f, 6f), new Vector3(-1f, 2f), new Vector3(1.5f, -1f), new Vector3(2f, -7f)),
                Path(enemy, 4f, new Vector3(0f, 6f), new Vector3(0f, 1f), new Vector3(-2f, 0f), new Vector3(-4f, 0f)),
            };
            EnemyPlay.Level2Waves(level);
            var halloween = Build.Add<MapHalloween>("MapHalloween", level.transform);
            // The Halloween light starts off, with a timeActive of 3.
            halloween.Set("objLight", Build.Object("Light", halloween.transform, false)).Set("timeActive", 3f);
            return level;
        }

        /// <summary>
        /// Every wave has three enemies of the given prefab, spaced 0.06 apart, starting at
        /// position 0 of the path and following the points in order. The points are copied into a
        /// new list, so the params array is not shared.
        /// </summary>
        static PathData Path(GameObject enemy, float timeStart, params Vector3[] points)
        {
            return new PathData
            {
                infoWave = new InfoWave { enemy = enemy.GetComponent<EnemyController>(), number = 3, timeStart = timeStart, distance = 0.06f },
                listPos = new List<Vector3>(points),
                posStart = 0f,
                typeMove = SkyForce.TypeMove.FollowPath
            };
        }

        /// <summary>
        /// A basic enemy with 10 hp that is worth 10 score and 2 coins. Its collider radius matches
        /// the ship's 0.4, and its spline animator moves at 0.25 with WrapMode.Clamp.
        /// </summary>
        static GameObject Enemy()
        {
            var enemy = Build.Add<EnemyController>("Enemy");
            enemy.maxHp = 10;
            enemy.score = 10;
            enemy.coin = 2;
            enemy.gameObject.AddComponent<CircleCollider2D>().radius = 0.4f;
            var mover = enemy.gameObject.AddComponent<SplineAnimatorChangePath>();
            mover.speed = 0.25f;
            mover.wrapMode = SplineAnimator.WrapMode.Clamp;
            return enemy.gameObject;
        }
    }
}
