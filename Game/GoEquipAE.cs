using UnityEngine;

public class GoEquipAE : BaseActionTut
{
    public GoEquipAE()
    {

    }

    public override bool IsRunActionTut()
    {
        // True only while step TutGoMainAE is in progress and step TutEquipAE is not done.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMainAE) == TutorialState.IN_PROGRESS && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutEquipAE) != TutorialState.DONE)
        {

            return true;

        }
        return false;

    }
}
