/*
 * Revives the ship. OnEnter restores it, runs the same countdown and background handling as a
 * resume, and turns on the revive shield. OnUpdate moves the ship each frame toward a point just
 * above the bottom side of the screen. A coroutine starts the shoot animation after 1.7 s and
 * switches to InGame 1.3 s later, 3 s in all.
 */
using System.Collections;
using System.Collections.Generic;
using Common.FSM;
using SkyForce;
using UnityEngine;

public class PrepareRiviveAction : FSMAction
{
    private GameController gameController;
    private Vector3 positionShipStart;
    /// <summary>
    /// True until the first revive that has the callback flag set; that revive rebuilds the player
    /// instead of restoring HP, and only Init sets the flag back to true.
    /// </summary>
    private bool isResetNewShip;

    public PrepareRiviveAction(FSMState owner) : base(owner)
    {
       
    }

    public void Init(GameController _gameController)
    {
        gameController = _gameController;
        isResetNewShip = true;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        SetPositionStartShip();
        if (gameController.isCallback)
        {
            if (isResetNewShip)
            {
                isResetNewShip = false;
                gameController.InitPlayer(true);
                gameController.Reset();
                EventManager.Instance.Raise(new EventUpdateHp(1));
            }
            else
            {
                // Partial restore: the ship's HP is reset to the backup percent for diamond or
                // video revival, and the same value is broadcast in EventUpdateHp.
                float percent = gameController.isReviveByDiamond ? Singleton<GameManager>.Instance.dataUI.percentBackupDiamon : Singleton<GameManager>.Instance.dataUI.percentBackupVideo;
                gameController.shipController.Reset(percent);
                EventManager.Instance.Raise(new EventUpdateHp(percent));
            }
           
        }
        else
        {
            // Without the callback flag the partial restore applies, even on the first revive.
            float percent = gameController.isReviveByDiamond ? Singleton<GameManager>.Instance.dataUI.percentBackupDiamon : Singleton<GameManager>.Instance.dataUI.percentBackupVideo;
            gameController.shipController.Reset(percent);
            EventManager.Instance.Raise(new EventUpdateHp(percent));
        }
      
        gameController.StartCoroutine(PrepareStartGame());
        gameController.StartCoroutine(gameController.uiController.topUIPanel.SetUICountDown(4));
        gameController.uiController.topUIPanel.SetAlphaPanelBG(1);
        gameController.shipController.shipData.SetShieldWhenRivive(true);
        gameController.shipController.shipData.ActiveShieldRivive(true);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        // Moves toward positionShipStart with a step of 0.05 each frame; the target is fixed once
        // in OnEnter.
        gameController.shipController.PrepareStartGame(positionShipStart,0.05f);
    }
    
    IEnumerator PrepareStartGame()
    {
        yield return gameController.StartCoroutine(Helper.WaitForRealSeconds(1.7f));
        gameController.shipController.shipData.SetAnimationStartShoot();
        yield return gameController.StartCoroutine(Helper.WaitForRealSeconds(1.3f));
        gameController.fsmController.ChangeState(GameState.InGame);
        gameController.uiController.topUIPanel.SetAlphaPanelBG(0);
    }

    private void SetPositionStartShip()
    {
        positionShipStart = Singleton<GameManager>.Instance.tranSideBottom.position;
        // Two units above the bottom marker, flattened to z = 0: a marker at (0, -8, 5) gives (0,
        // -6, 0).
        positionShipStart.y += 2;
        positionShipStart.z = 0;
    }
}
