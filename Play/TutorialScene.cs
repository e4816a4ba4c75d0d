// Host content of the tutorial: the TutorialController with its view (a circle and a hand marker)
// and its steps in StepTut order, as the main menu and GamePlay scene files hold them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static class TutorialScene
    {
        public static TutorialController Tutorial()
        {
            // The view canvas starts hidden, with the circle and the hand as plain child
            // transforms.
            var view = Build.Canvas<TutorialView>("TutorialView");
            view.GetComponent<Canvas>().enabled = false;
            view.Set("transCircle", Build.Object("TutCircle", view.transform).transform)
                .Set("transHand", Build.Object("TutHand", view.transform).transform);

            var controller = Build.Add<TutorialController>("TutorialController");
            var t = controller.transform;
            controller.tutorialView = view;
            // The steps are listed in StepTut order; the main menu's targets below are indexed by
            // StepTut as well.
            controller.listActionTut = new List<BaseActionTut>
            {
                Build.Add<MoveShipAction>("MoveShip", t),
                Build.Add<UseBombAction>("UseBomb", t),
                Build.Add<GoMapLoaderLvl1>("GoMapLoaderLvl1", t),
                Build.Add<GoLevel2>("GoLevel2", t),
                Build.Add<ClickPlayAction>("ClickPlay", t),
                Build.Add<GoMapLoaderLvl2>("GoMapLoaderLvl2", t),
                Build.Add<GoMainMenu>("GoMainMenu", t),
                Build.Add<GoMainAircraft>("GoMainAircraft", t),
                Build.Add<GoUpgradeShip>("GoUpgradeShip", t),
                Build.Add<GoMainAE>("GoMainAE", t),
                Build.Add<GoEquipAE>("GoEquipAE", t),
                Build.Add<GoUpgradeAE>("GoUpgradeAE", t),
            };
            return controller;
        }
    
        /// <summary>
        /// The main menu's tutorial: the buttons its steps point at, each step's target by StepTut.
        /// The level buttons choose the level and Play loads it; the others only take the step's click.
        /// </summary>
        public static void MainMenu(UIMainMenuController menu)
        {
            // A new TutorialController is built for each main menu and stored on it.
            menu.tutorialController = Tutorial();
            var t = menu.transform;
            // There is one slot per StepTut value, filled by Target; a step with no button here
            // stays null.
            var targets = new Transform[System.Enum.GetValues(typeof(StepTut)).Length];
            var level1 = Target(menu, targets, "BtnLevel1", t, new Vector3(-1f, 2f, 0), StepTut.TutGoMapLoaderLvl1);
            level1.onClick.AddListener(() => Singleton<GameManager>.Instance.profileUser.SetCurrentLevelSelect(1));
            // BtnLevel2 serves two steps, so it is the target of both, and one click reports each
            // of them.
            var level2 = Target(menu, targets, "BtnLevel2", t, new Vector3(1f, 3f, 0), StepTut.TutGoLevel2, StepTut.TutGoMapLoaderLvl2);
            level2.onClick.AddListener(() => Singleton<GameManager>.Instance.profileUser.SetCurrentLevelSelect(2));
            var play = Target(menu, targets, "BtnPlay", t, new Vector3(0, -4f, 0), StepTut.TutClickPlay);
            // Play loads the GamePlay scene by its build index through LoadingManager.
            play.onClick.AddListener(() => Singleton<LoadingManager>.Instance.LoadLevelAsync(Scenes.GamePlay));
            Target(menu, targets, "BtnMainMenu", t, new Vector3(-2f, -4.5f, 0), StepTut.TutGoMainMenu);
            Target(menu, targets, "BtnAircraft", t, new Vector3(-1f, -4.5f, 0), StepTut.TutGoMainAircraft);
            Target(menu, targets, "BtnUpgradeShip", t, new Vector3(1.5f, -3f, 0), StepTut.TutUpgradeShip);
            Target(menu, targets, "BtnAE", t, new Vector3(1f, -4.5f, 0), StepTut.TutGoMainAE);
            Target(menu, targets, "BtnEquipAE", t, new Vector3(2f, -1f, 0), StepTut.TutEquipAE);
            Target(menu, targets, "BtnUpgradeAE", t, new Vector3(2f, -3f, 0), StepTut.TutUpgradeAE);
            menu.listTargetTut = targets;
        }

        static Button Target(UIMainMenuController menu, Transform[] targets, string name, Transform parent, Vector3 pos, params StepTut[] steps)
        {
            // The label drops the first three letters of the name, so BtnLevel1 reads Level1;
            // every name passed must be at least three characters long.
            var button = Build.Button(name, parent, name.Substring(3));
            // This sets a world position, not a local one.
            button.transform.position = pos;
            foreach (var step in steps)
            {
                targets[(int)step] = button.transform;
                // The foreach variable is fresh on each pass, so every listener reports its own
                // step; these tutorial listeners are added before the caller's level-select
                // listener and so run first on a click.
                button.onClick.AddListener(() => menu.OnClickTutorial(step));
            }
            return button;
        }
    }
}
