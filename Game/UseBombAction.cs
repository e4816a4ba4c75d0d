using UnityEngine;

public class UseBombAction : BaseActionTut
{
    public UseBombAction()
    {

    }

    public override bool IsRunActionTut()
    {
        // Level 1 only, until its step is done. Shares the level check with MoveShipAction.
        if (Singleton<GameManager>.Instance.profileUser.GetCurrentLevelSelect() == 1 && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutUseBomb) != TutorialState.DONE)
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
