using UnityEngine;

public class GoUpgradeAE : BaseActionTut
{
    public GoUpgradeAE()
    {

    }

    public override bool IsRunActionTut()
    {
        // Runs after step TutEquipAE is done, until step TutUpgradeAE is done.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutUpgradeAE) != TutorialState.DONE && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutEquipAE) == TutorialState.DONE)
        {

            return true;

        }
        return false;

    }
}
