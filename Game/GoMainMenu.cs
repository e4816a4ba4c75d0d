/*
 * Tutorial action for the main-menu step; its check gates RunAction, which asks the base class's
 * controller to show the circle highlight.
 */
using UnityEngine;

public class GoMainMenu : BaseActionTut
{
    public GoMainMenu()
    {

    }

    public override bool IsRunActionTut()
    {
        // Shows in the window between step TutGoMapLoaderLvl2 done and step TutGoMainMenu done.
        if ( Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMapLoaderLvl2) == TutorialState.DONE && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMainMenu) != TutorialState.DONE  )
        {

            return true;
        }
        return false;

    }

    public override void RunAction()
    {
        

        // Checking again here means a call made after the step is done does nothing.
        if (IsRunActionTut())
        {
            
            controller.RunTutShowCircle();

        }


    }
}
