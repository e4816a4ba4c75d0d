// Host content of the tutorial: the TutorialController with its view (a circle and a hand marker)
// and its steps in StepTut order, as the main menu and GamePlay scene files hold them.
using System.Collections.Generic;
using UnityEngine;

namespace Play
{
    public static class TutorialScene
    {
        public static TutorialController Tutorial()
        {
            var view = Build.Canvas<TutorialView>("TutorialView");
            view.GetComponent<Canvas>().enabled = false;
            view.Set("transCircle", Build.Object("TutCircle", view.transform).transform)
                .Set("transHand", Build.Object("TutHand", view.transform).transform);

            var controller = Build.Add<TutorialController>("TutorialController");
            var t = controller.transform;
            controller.tutorialView = view;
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
    }
}
