using UnityEngine;

public class GoUpgradeShip : BaseActionTut
{
    public GoUpgradeShip()
    {

    }

    public override bool IsRunActionTut()
    {
        // Only while step TutGoMainAircraft is in progress, step TutUpgradeShip is not done and
        // the Eagle is selected.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMainAircraft) == TutorialState.IN_PROGRESS && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutUpgradeShip) != TutorialState.DONE && Singleton<GameManager>.Instance.profileUser.GetCurrentPlayerSelect() == (int)SkyForce.TypeAircraft.Eagle)
        {

            return true;

        }
        return false;

    }
}
