/*
 * Tutorial action for the level-1 map loader step; when its check passes, RunAction calls the
 * controller's map loader routine rather than the circle highlight.
 */
using UnityEngine;
public class GoMapLoaderLvl1 : BaseActionTut
{
    public GoMapLoaderLvl1()
    {

    }

    public override bool IsRunActionTut()
    {
        // Only while level 1 is selected and step TutGoMapLoaderLvl1 is not done.
        if (Singleton<GameManager>.Instance.profileUser.GetCurrentLevelSelect() == 1 && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMapLoaderLvl1) != TutorialState.DONE)
        {

            return true;

        }
        return false;

    }

    public override void RunAction()
    {
        // Nothing happens once the step is done or while another level is selected.
        if (IsRunActionTut())
        {
            controller.RunTutGoMaploaderLvl1();
        }
    }
}
