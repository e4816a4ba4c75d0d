using UnityEngine;

public class GoUpgradeShip : BaseActionTut
{
    public GoUpgradeShip()
    {

    }

    public override bool IsRunActionTut()
    {
        // Only while step TutGoMainAircraft is in progress, step TutUpgradeShip is not done and
        // player select is 0.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMainAircraft) == TutorialState.IN_PROGRESS && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutUpgradeShip) != TutorialState.DONE && Singleton<GameManager>.Instance.profileUser.GetCurrentPlayerSelect() == 0)
        {

            return true;

        }
        return false;

    }
}
