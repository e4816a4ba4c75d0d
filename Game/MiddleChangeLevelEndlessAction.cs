/*
 * Runs the transition between endless-mode levels as an FSM state action. OnEnter clears old
 * enemies, raises and saves the HP coefficient, picks the next level and places a cloud transfer
 * object above the top of the screen. A coroutine then initialises endless mode after 0.95 s and
 * starts GoShoot, which switches to InGame 3 s later. During that wait, OnUpdate keeps the map,
 * ship movement and shooting running, and OnExit hides the cloud object. Init must be called
 * before the state is entered, since every method dereferences gameController.
 */
using System.Collections;
using System.Collections.Generic;
using Common.FSM;
using SkyForce;
using UnityEngine;

public class MiddleChangeLevelEndlessAction : FSMAction
{
    private GameController gameController;

    private int indexResetLevel = 0;
    private TypeMode typeMode;
    private bool isStartSetup;

    /// <summary>
    /// Vertical distance added above the top side marker when placing moveBgStart; with the marker
    /// at y = 10 the object starts at y = 60.
    /// </summary>
    private float offsetY = 50;
    
    public MiddleChangeLevelEndlessAction(FSMState owner) : base(owner)
    {
    }

    public void Init(GameController controller)
    {
        gameController = controller;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        gameController.poolController.DestroyOldEnemy();
        // Clears the background stop flag so the map keeps moving while the next level is
        // prepared.
        gameController.mapController.isStopBG = false;
        LoadLevelToPlay();
        gameController.mapController.InstanceCloundStart();
        SetupCloundTranfer();
        // The delay before InGame is 0.95 s plus 3 s, 3.95 s in all, measured in scaled time
        // because WaitForSeconds follows Time.timeScale.
        gameController.StartCoroutine(SetupLevel());
    }

    IEnumerator SetupLevel()
    {
        yield return new WaitForSeconds(0.95f);
        gameController.InitModeEndless();
        
        gameController.StartCoroutine(GoShoot());
    }
    
    private void SetupCloundTranfer()
    {
        Vector3 pos = Singleton<GameManager>.Instance.tranSideTop.position;
        pos.y += offsetY;
        gameController.mapController.moveBgStart.transform.position = pos;
        gameController.mapController.moveBgStart.gameObject.SetActive(true);
    }

    private void LoadLevelToPlay()
    {
        // Each transition raises the HP coefficient by one and saves it, so a value of 2 becomes 3
        // for the coming level.
        Singleton<GameManager>.Instance.endlessModeController.coefficientHP++;
        Singleton<PlayerDataManager>.Instance.SetCoefficientHpEndless(Singleton<GameManager>.Instance.endlessModeController.coefficientHP);
        // If the lookup returns false, the endless progression is reset with 1 and the lookup is
        // run once more.
        if (!Singleton<GameManager>.Instance.endlessModeController.GetLevelToLoad(false))
        {
            Singleton<GameManager>.Instance.endlessModeController.ResetLevelModeEnless(1);
            Singleton<GameManager>.Instance.endlessModeController.GetLevelToLoad(false);
        }
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        gameController.mapController.UpdateMap();
        gameController.playerInput.CheckUserInput();
        gameController.shipController.Move(gameController.playerInput.direction);
        gameController.shipController.Shoot();
        // The side and extra weapon controllers are optional, so each one fires only when it is
        // present.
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

        gameController.mapController.moveBgStart.UpdateMove();
    }

    IEnumerator GoShoot()
    {
        yield return new WaitForSeconds(3f);
        gameController.fsmController.ChangeState(GameState.InGame);
    }

    public override void OnExit()
    {
        base.OnExit();
        gameController.mapController.moveBgStart.gameObject.SetActive(false);
    }
}
