using UnityEngine;

public class ClickPlayAction : BaseActionTut
{
    public ClickPlayAction()
    {

    }

    public override bool IsRunActionTut()
    {
        // Either condition alone shows the hint: step 3 in progress, or step 4 not done.
        if ( Singleton<PlayerDataManager>.Instance.GetStateTutorial(3) == TutorialState.IN_PROGRESS || Singleton<PlayerDataManager>.Instance.GetStateTutorial(4) != TutorialState.DONE)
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
