using UnityEngine;

public class GoMainMenu : BaseActionTut
{
    public GoMainMenu()
    {

    }

    public override bool IsRunActionTut()
    {
        // Shows in the window between step 5 done and step 6 done.
        if ( Singleton<PlayerDataManager>.Instance.GetStateTutorial(5) == TutorialState.DONE && Singleton<PlayerDataManager>.Instance.GetStateTutorial(6) != TutorialState.DONE  )
        {

            return true;
        }
        return false;

    }

    public override void RunAction()
    {
        

        // Checks again before showing, so a finished step never shows the circle.
        if (IsRunActionTut())
        {
            
            controller.RunTutShowCircle();

        }


    }
}
