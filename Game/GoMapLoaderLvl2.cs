using UnityEngine;

public class GoMapLoaderLvl2 : BaseActionTut
{
    public GoMapLoaderLvl2()
    {

    }

    public override bool IsRunActionTut()
    {
        // Follows on from step 2: shows once it is done, until step 5 is done.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial(2) == TutorialState.DONE && Singleton<PlayerDataManager>.Instance.GetStateTutorial(5) != TutorialState.DONE)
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
