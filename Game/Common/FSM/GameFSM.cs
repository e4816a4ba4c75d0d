namespace Common.FSM
{
    /// <summary>
    /// Runs one state at a time: a change exits the current state, then enters the next.
    /// </summary>
    public class GameFSM
    {
        public FSMState currentState;

        public void ChangeState(FSMState state)
        {
            if (currentState != null)
            {
                currentState.Exit();
            }
            currentState = state;
            currentState.Enter();
        }

        public void Update()
        {
            if (currentState != null)
            {
                currentState.Update();
            }
        }
    }
}
