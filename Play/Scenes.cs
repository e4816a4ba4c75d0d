// Host content: the game's scenes by build index and the prefabs that Resources.Load finds, built
// from the project's own components with their fields set as the scene and prefab files would.
// Art is a blank placeholder.
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Register hands EngineHost a builder for each scene, keyed by build index and name, and a
    /// builder for each prefab, keyed by the path that Resources.Load is given; the builders run
    /// only when EngineHost calls them.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// These are the build indices given to RegisterScene below, so a load by index, such as
        /// the Play button's LoadLevelAsync(Scenes.GamePlay), reaches the matching builder.
        /// </summary>
        public const int StartScreen = 0, MainMenu = 1, GamePlay = 2, Loading = 3;

        public static void Register()
        {
            EngineHost.RegisterScene(StartScreen, "StartScreen", BuildStartScreen);
            EngineHost.RegisterScene(MainMenu, "MainMenu", BuildMainMenu);
            EngineHost.RegisterScene(GamePlay, "GamePlay", BuildGamePlay);
            EngineHost.RegisterScene(Loading, "Loading", BuildLoading);
            EngineHost.RegisterResource("WaitingCanvas", EngineHost.Asset(WaitingCanvasPrefab));
            EngineHost.RegisterResource("Popup/DialogBehaviour", EngineHost.Asset(DialogPrefab));
            EngineHost.RegisterResource("Popup/Popup", EngineHost.Asset(PopupPrefab));
            // The info detail prefab comes from MainMenuScene, but it is registered here with the
            // other popups, under the Popup folder path.
            EngineHost.RegisterResource("Popup/PopupInfoDetail", EngineHost.Asset(MainMenuScene.InfoDetailPrefab));
            WarScene.Register();
            PvpScene.Register();
        }

        /// <summary>
        /// Every scene builder starts here: the MainCamera tag lets Camera.main find this camera,
        /// and z = -10 keeps it in front of content placed at z = 0.
        /// </summary>
        static void Camera()
        {
            var cam = Build.Add<Camera>("Main Camera");
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 0, -10);
        }

        static void BuildStartScreen()
        {
            Camera();
            // This is the only GameManager built in any scene; ShipPlay reads it back through
            // Singleton<GameManager>.Instance, so the data that each GameData call below fills is
            // what that content reads.
            var manager = Build.Object("GameManager");
            var gameManager = manager.AddComponent<GameManager>();
            gameManager.facebookController = manager.AddComponent<FacebookController>();
            gameManager.objectPooler = manager.AddComponent<ObjectPooler>();
            // Five placeholder avatars, avatar0 to avatar4, fill the pooler's avatar list.
            for (int i = 0; i < 5; i++) gameManager.objectPooler.listAvatar.Add(Build.Sprite("avatar" + i));
            MainMenuScene.GameData(gameManager);
            LevelPlay.GameManagerLevelPlay(gameManager);
            WarScene.GameData(gameManager);
            PvpScene.GameData(gameManager);

            ShopScene.GameData(gameManager);

            var bg = Build.Add<MoveBgStartGame>("Background");
            bg.Set("speed", 1f);

            // One canvas holds two groups: UIPlay with the three sign-in buttons, and UILoading
            // with the bar and the spinner; LoadingStartScreen is given both.
            var screen = Build.Canvas<LoadingStartScreen>("StartScreen");
            var play = Build.Object("UIPlay", screen.transform, false);
            var loading = Build.Object("UILoading", screen.transform);
            var fill = Build.Add<Image>("FillBar", loading.transform);
            // A Filled image with fillAmount 0 starts as an empty bar, and raising fillAmount
            // toward 1 fills it; the screen receives it under the field name image.
            fill.type = Image.Type.Filled;
            fill.fillAmount = 0f;
            Build.Add<RotationLoading>("Spinner", loading.transform);
            screen.gUIPlay = play;
            screen.gUILoading = loading;
            screen.btnPlayNow = Build.Button("BtnPlayNow", play.transform, "Play now");
            screen.btnSyncFacebook = Build.Button("BtnSyncFacebook", play.transform, "Facebook");
            screen.btnDevice = Build.Button("BtnDevice", play.transform, "Device");
            screen.Set("image", fill);
        }

        static void BuildMainMenu()
        {
            Camera();
            MainMenuScene.Scene();
        }

        static void BuildGamePlay()
        {
            Camera();
            Build.Canvas<Canvas>("GamePlay");
            LevelPlay.BuildGamePlay();
        }

        static void BuildLoading()
        {
            Camera();
            // This is the same bar and spinner as the StartScreen's loading group, but placed
            // directly under the LoadingScene canvas.
            var screen = Build.Canvas<LoadingScene>("Loading");
            var fill = Build.Add<Image>("FillBar", screen.transform);
            fill.type = Image.Type.Filled;
            fill.fillAmount = 0f;
            Build.Add<RotationLoading>("Spinner", screen.transform);
            screen.Set("image", fill);
        }

        static GameObject WaitingCanvasPrefab()
        {
            var canvas = Build.Canvas<WaitingCanvas>("WaitingCanvas");
            canvas.Set("text", Build.Text("TxtWaiting", canvas.transform));
            Build.Add<RotationLoading>("Spinner", canvas.transform);
            return canvas.gameObject;
        }

        static GameObject DialogPrefab()
        {
            var dialog = Build.Canvas<DialogBehaviour>("DialogBehaviour");
            var t = dialog.transform;
            var yes = Build.Button("BtnYes", t);
            var no = Build.Button("BtnNo", t);
            // Set returns the component, so the calls chain; the Yes and No labels are the Text
            // inside each button, found even on an inactive child.
            dialog.Set("txtTitle", Build.Text("TxtTitle", t)).Set("txtContent", Build.Text("TxtContent", t))
                .Set("btnYes", yes).Set("btnNo", no)
                .Set("txtYes", yes.GetComponentInChildren<Text>(true)).Set("txtNo", no.GetComponentInChildren<Text>(true));
            return dialog.gameObject;
        }

        static GameObject PopupPrefab()
        {
            var popup = Build.Canvas<Popup>("Popup");
            var t = popup.transform;
            popup.Set("title", Build.Text("TxtTitle", t)).Set("content", Build.Text("TxtContent", t))
                .Set("exitButton", Build.Button("BtnExit", t, "X")).Set("confirmButton", Build.Button("BtnConfirm", t, "OK"));
            return popup.gameObject;
        }
    }
}
