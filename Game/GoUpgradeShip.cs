using UnityEngine;

public class GoUpgradeShip : BaseActionTut
{
    public GoUpgradeShip()
    {

    }

    public override bool IsRunActionTut()
    {
        // Only while step 7 is in progress, step 8 is not done and player select is 0.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial(7) == TutorialState.IN_PROGRESS && Singleton<PlayerDataManager>.Instance.GetStateTutorial(8) != TutorialState.DONE && Singleton<GameManager>.Instance.profileUser.GetCurrentPlayerSelect() == 0)
        {

            return true;

        }
        return false;

    }
}
