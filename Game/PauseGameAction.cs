using Common.FSM;

/// <summary>
/// Pause: time stops and the pause panel shows until resume starts the countdown.
/// </summary>
public class PauseGameAction : FSMAction
{
    private GameController gameController;

    public PauseGameAction(FSMState owner) : base(owner)
    {
    }

    public void Init(GameController controller)
    {
        gameController = controller;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Helper.SetTimeScale(0);
        gameController.uiController.topUIPanel.ActiveBtnPause(false);
        gameController.uiController.topUIPanel.ShowPausePanel(true);
    }

    public override void OnExit()
    {
        base.OnExit();
        gameController.uiController.topUIPanel.ShowPausePanel(false);
    }
}
