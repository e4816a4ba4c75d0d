using UnityEngine;

public class GoUpgradeAE : BaseActionTut
{
    public GoUpgradeAE()
    {

    }

    public override bool IsRunActionTut()
    {
        // Runs after step 10 is done, until step 11 is done.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial(11) != TutorialState.DONE && Singleton<PlayerDataManager>.Instance.GetStateTutorial(10) == TutorialState.DONE)
        {

            return true;

        }
        return false;

    }
}
