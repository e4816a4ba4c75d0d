/*
 * Tutorial action for the ship-move step; when its check passes, RunAction asks the base class's
 * controller to show the hand pointer rather than the circle.
 */
using UnityEngine;

public class MoveShipAction : BaseActionTut
{
    public MoveShipAction()
    {

    }

    public override bool IsRunActionTut()
    {
        // Level 1 only, until step TutMoveShip is done.
        if (Singleton<GameManager>.Instance.profileUser.GetCurrentLevelSelect() == 1 && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutMoveShip) != TutorialState.DONE)
        {

            return true;

        }
        return false;

    }

    public override void RunAction()
    {
        // Re-checked here, so calls on other levels or after the step is done do nothing.
        if(IsRunActionTut())
        {
            controller.RunTutShowHand();

        }


    }
}
