using System.Collections.Generic;

namespace Common.FSM
{
    /// <summary>
    /// A state of a GameFSM, running its actions in the order they were added.
    /// </summary>
    public class FSMState
    {
        public string name;
        private readonly List<FSMAction> actions = new List<FSMAction>();

        public FSMState(string name)
        {
            this.name = name;
        }

        public void AddAction(FSMAction action)
        {
            actions.Add(action);
        }

        public void Enter()
        {
            for (int i = 0; i < actions.Count; i++) actions[i].OnEnter();
        }

        public void Update()
        {
            for (int i = 0; i < actions.Count; i++) actions[i].OnUpdate();
        }

        public void Exit()
        {
            for (int i = 0; i < actions.Count; i++) actions[i].OnExit();
        }
    }
}
