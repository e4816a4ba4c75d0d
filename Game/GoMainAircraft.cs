using UnityEngine;

public class GoMainAircraft : BaseActionTut
{
    public GoMainAircraft()
    {

    }

    public override bool IsRunActionTut()
    {
        // Only for player select 0, after step TutClickPlay is done and before step
        // TutGoMainAircraft is done.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMainAircraft) != TutorialState.DONE && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutClickPlay)== TutorialState.DONE && Singleton<GameManager>.Instance.profileUser.GetCurrentPlayerSelect() == 0 )
        {

            return true;

        }
        return false;

    }
}
