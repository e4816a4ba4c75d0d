/*
 * Makes one FSMState per GameState value and attaches the action that drives each playable state,
 * giving every action the same GameController. ChangeState turns an enum value into its state and
 * passes it to the GameFSM.
 */
using System.Collections.Generic;
using Common.FSM;
using SkyForce;

/// <summary>
/// The level's state machine: one FSMState per GameState, with the actions each state runs.
/// </summary>
public class GameFSMController
{
    public GameFSM GameFSM = new GameFSM();
    public FSMState inGameState;
    private readonly Dictionary<GameState, FSMState> states = new Dictionary<GameState, FSMState>();

    public GameFSMController(GameController gameController)
    {
        // Every enum value gets a state, so the lookup in ChangeState always finds one, even for
        // states that get no action below.
        foreach (GameState state in System.Enum.GetValues(typeof(GameState)))
        {
            states[state] = new FSMState(state.ToString());
        }
        inGameState = states[GameState.InGame];
        // Each action is built on its state and then given the controller; the action object
        // itself is not kept here.
        new InGameAction(inGameState).Init(gameController);
        new PauseGameAction(states[GameState.Pause]).Init(gameController);
        new PrepareResumeGameAction(states[GameState.PrepareResume]).Init(gameController);
        new PrepareRiviveAction(states[GameState.PrepareRevive]).Init(gameController);
        new MiddleChangeLevelEndlessAction(states[GameState.MiddleChangeLevelEndless]).Init(gameController);
    }

    public void ChangeState(GameState state)
    {
        GameFSM.ChangeState(states[state]);
    }
}
