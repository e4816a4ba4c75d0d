using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A boss's state machine: one action a state, its index in listAction the state id the boss
/// passes. One state runs at a time: a change exits the current action, then enters the next.
/// </summary>
public class FSMBoss : MonoBehaviour
{
    public List<FSMActionBoss> listAction = new List<FSMActionBoss>();
    private FSMActionBoss currentAction;

    public void Init(EnemyController enemy)
    {
        for (int i = 0; i < listAction.Count; i++)
        {
            listAction[i].Init(enemy);
        }
    }

    public void StartState(int stateId)
    {
        currentAction = null;
        ChangeToStateId(stateId);
    }

    public void ChangeToStateId(int stateId)
    {
        if (currentAction != null)
        {
            currentAction.OnExit();
        }
        currentAction = listAction[stateId];
        currentAction.OnEnter();
    }

    public void UpdateState()
    {
        if (currentAction != null)
        {
            currentAction.OnUpdate();
        }
    }
}
