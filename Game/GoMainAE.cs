using UnityEngine;

public class GoMainAE : BaseActionTut
{
    public GoMainAE()
    {

    }

    public override bool IsRunActionTut()
    {
        // Needs numAE above zero, then step TutGoMainAircraft done and step TutGoMainAE not done.
        // Zero always hides it.
        if (Singleton<GameManager>.Instance.profileUser.numAE > 0)
        {
            if (Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMainAE) != TutorialState.DONE && Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutGoMainAircraft) == TutorialState.DONE)
            {

                return true;

            }
            return false;
        }
        return false;
        

    }
}
