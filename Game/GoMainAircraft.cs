using UnityEngine;

public class GoMainAircraft : BaseActionTut
{
    public GoMainAircraft()
    {

    }

    public override bool IsRunActionTut()
    {
        // Only while the Eagle is selected, after step TutClickPlay is done and before step
        // TutGoMainAircraft is done.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMainAircraft) != TutorialState.DONE && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutClickPlay)== TutorialState.DONE && Singleton<GameManager>.Instance.profileUser.GetCurrentPlayerSelect() == (int)SkyForce.TypeAircraft.Eagle )
        {

            return true;

        }
        return false;

    }
}
