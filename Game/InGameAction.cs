/*
 * Drives the in-game state. Entering raises the start event and runs the tutorial check. Each
 * update then runs one frame of play on the shared GameController's parts, in a fixed order.
 */
using Common.FSM;

/// <summary>
/// Play: the map scrolls, the finger moves the ship, the ship and its side units fire, and the
/// level's waves come in.
/// </summary>
public class InGameAction : FSMAction
{
    private GameController gameController;

    public InGameAction(FSMState owner) : base(owner)
    {
    }

    /// <summary>
    /// Must run before the state is first entered, because OnEnter and OnUpdate dereference
    /// gameController.
    /// </summary>
    public void Init(GameController controller)
    {
        gameController = controller;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        EventManager.Instance.Raise(new EventStartIngameState());
        gameController.CheckTutorialStartGame();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        gameController.mapController.UpdateMap();
        // Input is read before Move, so the ship follows this frame's direction rather than the
        // previous one.
        gameController.playerInput.CheckUserInput();
        gameController.shipController.Move(gameController.playerInput.direction);
        gameController.shipController.Shoot();
        // The side units are optional; these null checks let a ship without a left, right or
        // special unit play.
        if (gameController.shipController.aeLeftController != null)
        {
            gameController.shipController.aeLeftController.Shoot();
        }
        if (gameController.shipController.aeRightController != null)
        {
            gameController.shipController.aeRightController.Shoot();
        }
        if (gameController.shipController.seController != null)
        {
            gameController.shipController.seController.Shoot();
        }
        // Bombs and waves update after the ship has moved and fired, on the same frame.
        gameController.skillBombController.UpdateBomb();
        gameController.UpdateWaves();
    }
}
