using UnityEngine;

public class ClickPlayAction : BaseActionTut
{
    public ClickPlayAction()
    {

    }

    public override bool IsRunActionTut()
    {
        // Either condition alone shows the hint: step 3 equal to 1, or step 4 not done.
        if ( Singleton<PlayerDataManager>.Instance.GetStateTutorial(3) == 1 || Singleton<PlayerDataManager>.Instance.GetStateTutorial(4) != TutorialState.DONE)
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
