using UnityEngine;

public class GoMainAircraft : BaseActionTut
{
    public GoMainAircraft()
    {

    }

    public override bool IsRunActionTut()
    {
        // Only for player select 0, after step 4 is done and before step 7 is done.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial(7) != TutorialState.DONE && Singleton<PlayerDataManager>.Instance.GetStateTutorial(4)== TutorialState.DONE && Singleton<GameManager>.Instance.profileUser.GetCurrentPlayerSelect() == 0 )
        {

            return true;

        }
        return false;

    }
}
