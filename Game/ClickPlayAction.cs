using UnityEngine;

public class ClickPlayAction : BaseActionTut
{
    public ClickPlayAction()
    {

    }

    public override bool IsRunActionTut()
    {
        // Either condition alone shows the hint: step TutGoLevel2 in progress, or step TutClickPlay not
        // done.
        if ( Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoLevel2) == TutorialState.IN_PROGRESS || Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutClickPlay) != TutorialState.DONE)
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
