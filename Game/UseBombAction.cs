using UnityEngine;

public class UseBombAction : BaseActionTut
{
    public UseBombAction()
    {

    }

    public override bool IsRunActionTut()
    {
        // Level 1 only, until step 1 is done. Shares the level check with MoveShipAction.
        if (Singleton<GameManager>.Instance.profileUser.GetCurrentLevelSelect() == 1 && Singleton<PlayerDataManager>.Instance.GetStateTutorial(1) != TutorialState.DONE)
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
