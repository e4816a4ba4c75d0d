/*
 * Counts the player back in after a pause. OnEnter starts the top panel countdown with 4, shows
 * its background at full alpha and plays the ship attack animation. Meanwhile a coroutine waits 3
 * s through Helper.WaitForRealSeconds, then switches to InGame and hides the background. OnExit
 * restores time scale 1 and re-enables the pause button.
 */
using System.Collections;
using System.Collections.Generic;
using Common.FSM;
using SkyForce;
using UnityEngine;

public class PrepareResumeGameAction : FSMAction
{
    private GameController gameController;

    public PrepareResumeGameAction(FSMState owner) : base(owner)
    {
       
    }

    public void Init(GameController _gameController)
    {
        gameController = _gameController;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        gameController.StartCoroutine(PrepareStartGame());
        gameController.StartCoroutine(gameController.uiController.topUIPanel.SetUICountDown(4));
        gameController.uiController.topUIPanel.SetAlphaPanelBG(1);
        gameController.shipController.shipData.animationShipController.Attack();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void OnExit()
    {
        base.OnExit();
        // Time scale is restored here, on leaving the state, not when the wait ends.
        Helper.SetTimeScale(1);
        gameController.uiController.topUIPanel.ActiveBtnPause(true);
    }

    IEnumerator PrepareStartGame()
    {
        yield return gameController.StartCoroutine(Helper.WaitForRealSeconds(3f));
        gameController.fsmController.ChangeState(GameState.InGame);
        gameController.uiController.topUIPanel.SetAlphaPanelBG(0);
    }
}
