using UnityEngine;

public class GoEquipAE : BaseActionTut
{
    public GoEquipAE()
    {

    }

    public override bool IsRunActionTut()
    {
        // True only while step 9 is in progress and step 10 is not done.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial(9) == TutorialState.IN_PROGRESS && Singleton<PlayerDataManager>.Instance.GetStateTutorial(10) != TutorialState.DONE)
        {

            return true;

        }
        return false;

    }
}
