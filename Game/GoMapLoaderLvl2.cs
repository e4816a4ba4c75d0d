using UnityEngine;

public class GoMapLoaderLvl2 : BaseActionTut
{
    public GoMapLoaderLvl2()
    {

    }

    public override bool IsRunActionTut()
    {
        // Follows on from step TutGoMapLoaderLvl1: shows once it is done, until step
        // TutGoMapLoaderLvl2 is done.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMapLoaderLvl1) == TutorialState.DONE && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMapLoaderLvl2) != TutorialState.DONE)
        {

            return true;

        }
        return false;

    }

    public override void RunAction()
    {
        if (IsRunActionTut())
        {
            controller.RunTutShowCircle();
        }
    }
}
