namespace Common.FSM
{
    /// <summary>
    /// What a state does: entered, updated each frame and exited with the state that owns it.
    /// </summary>
    public class FSMAction
    {
        protected FSMState owner;

        public FSMAction(FSMState owner)
        {
            this.owner = owner;
            owner.AddAction(this);
        }

        public virtual void OnEnter()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnExit()
        {
        }
    }
}
