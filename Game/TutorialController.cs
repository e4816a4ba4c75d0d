/*
 * Drives tutorial steps. Each BaseActionTut in listActionTut is bound to this controller at Start
 * and is reached by step number, so the list order must match StepTut values. CheckTutorial stores
 * a position and runs a step, which can call back into the RunTut methods that show the view at
 * that stored position. SaveStageTut records progress and hides the view.
 */
using UnityEngine;
using SkyForce;
public class EventShield
{
    public float t;
    public int i;
}
public class TutorialController : MonoBehaviour
{
    public TutorialView tutorialView;
    public System.Collections.Generic.List<BaseActionTut> listActionTut;

    private bool isDoneTutMoveShip;
    private Vector3 posTut;

    public bool isCheckBackMenu;

    private void Start()
    {
        for (int i = 0; i < listActionTut.Count; i++)
        {
            listActionTut[i].Init(this);
        }

        posTut = Vector3.zero;
        tutorialView.Init();
        // The ship-move step is skipped when its state is already saved as done.
        isDoneTutMoveShip = Singleton<PlayerDataManager>.Instance.GetStateTutorial((int)StepTut.TutMoveShip) == (int)StageTut.Done ? true : false;
        isCheckBackMenu = false;
    }
    private void ShowTutorial(Vector3 posTut, bool isActiveHand)
    {
        // The canvas is bound to the main camera before the view is shown and positioned.
        tutorialView.SetUpCanvas(Camera.main);
        tutorialView.Show(true);
        tutorialView.SetPositionTutorial(posTut, isActiveHand);
    }

    public void HideTutorial(bool isHide = true)
    {
        if (tutorialView.isShow)
        {
            tutorialView.Show(!isHide);
        }
    }

    public void CheckTutorial(int idAction, Vector3 pos)
    {
        // Set before RunAction because the step's callbacks read posTut.
        posTut = pos;
        listActionTut[idAction].RunAction();
    }

    void Update()
    {
        // Only the first click while in-game action is on completes the ship-move step, since the
        // flag then stays set.
        if (!isDoneTutMoveShip && Singleton<GameController>.Instantiated && Singleton<GameController>.Instance.isActionIngame)
        {
            if (Input.GetMouseButtonDown(0))
            {
                isDoneTutMoveShip = true;
                SaveStageTut((int)StepTut.TutMoveShip);
                Singleton<GameController>.Instance.CheckTutorialStartGame();
            }
        }
    }

    public void SaveStageTut(int idAction, StageTut stage = StageTut.Done)
    {
        // A step already saved as Done is never overwritten, so a later call with another stage
        // cannot move it back.
        if (Singleton<PlayerDataManager>.Instance.GetStateTutorial(idAction) == (int)StageTut.Done)
        {
            HideTutorial();
            return;
        }
        Singleton<PlayerDataManager>.Instance.SaveStateTutorial(idAction, (int)stage);
        HideTutorial();
    }

    public void RunTutShowHand()
    {
        ShowTutorial(posTut, true);
    }

    public void RunTutShowCircle()
    {
        ShowTutorial(posTut, false);
    }

    public void RunTutGoMaploaderLvl1()
    {
        ShowTutorial(posTut, false);
    }

    public bool IsRunTut(StepTut tut)
    {
        return listActionTut[(int)tut].IsRunActionTut();
    }
}
