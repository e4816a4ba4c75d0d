using UnityEngine;

public class GoLevel2 : BaseActionTut
{
    public GoLevel2()
    {

    }

    public override bool IsRunActionTut()
    {
        // Only at exactly level 2 reached, until step TutGoLevel2 is done. Higher levels never show
        // it.
        if (Singleton<PlayerDataManager>.Instance.GetLevelReached() == 2 && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoLevel2) != TutorialState.DONE)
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
