using UnityEngine;

public class GoMainAE : BaseActionTut
{
    public GoMainAE()
    {

    }

    public override bool IsRunActionTut()
    {
        // Needs numAE above zero, then step 7 done and step 9 not done. Zero always hides it.
        if (Singleton<GameManager>.Instance.profileUser.numAE > 0)
        {
            if (Singleton<PlayerDataManager>.Instance.GetStateTutorial(9) != TutorialState.DONE && Singleton<PlayerDataManager>.Instance.GetStateTutorial(7) == TutorialState.DONE)
            {

                return true;

            }
            return false;
        }
        return false;
        

    }
}
