/*
 * Runs the tank miniboss's attack phase. Every update advances five independent weapon timers by
 * Time.deltaTime. The small gun and the rocket each roll a chance every 3 s. The laser runs a
 * wait-warn-fire cycle while isLazeGun is set, and the side and top guns fire every 3 and 5 s
 * while isGunPhase2 is set. Entry resets all timers and the warning flag, enables the collider and
 * calls ActiveGunPhase2(false). Init must be called before the state is entered.
 */
using UnityEngine;
using Common.FSM;
using SkyForce;
using System.Collections;

public class MinibossTankGunAction : FSMAction
{
    private MinibossTank controller;

    /// <summary>
    /// Elapsed-time accumulators, one per weapon, all reset to zero in Setup on each entry.
    /// </summary>
    private float timeCheckGunSmall = 0;
    private float timeCheckRocket = 0;
    private float timeCheckLaze = 0;
    private float timeCheckGunSide = 0;
    private float timeCheckGunTop = 0;

    private float timeCheckGunSmallShoot = 3f;
    private float timeCheckRocketShoot = 3f;
    private float timeCheckLazeGun = 2f;
    /// <summary>
    /// Warning length that follows the 2 s laser wait, so the laser coroutine starts about 3.3 s
    /// into each cycle.
    /// </summary>
    private float timeChecWarning = 1.3f;
    private float timeGunSideShoot = 3;
    private float timeGunTopShoot = 5;
    private bool isWarning;
    private PostionPlayer posPlayer;
    /// <summary>
    /// Player x beyond ±1.5 counts as left or right; anything between counts as middle.
    /// </summary>
    private float offsetX = 1.5f;
    public MinibossTankGunAction(FSMState owner) : base(owner)
    {
    }
    public void Init(MinibossTank boss)
    {
        controller = boss;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Setup();
        controller.ActiveBoxCollider(true);
        controller.ActiveGunPhase2(false);
    }

    private void Setup()
    {
        timeCheckGunSmall = 0;
        timeCheckRocket = 0;
        timeCheckLaze = 0;
        isWarning = false;
        timeCheckGunSide = 0;
        timeCheckGunTop = 0;
    }
    public override void OnUpdate()
    {
        base.OnUpdate();
        CheckGunSmallShoot();
        CheckRocketShoot();
        CheckLazeGun();
        CheckTowGunSideShoot();
        CheckGunTopShoot();
    }
    void CheckGunSmallShoot()
    {
        if (controller.isDie)
        {
            return;
        }
        timeCheckGunSmall += Time.deltaTime;
        if (timeCheckGunSmall < timeCheckGunSmallShoot)
        {
            return;
        }
        // The timer resets whether or not the roll succeeds, so a miss waits another full 3 s.
        timeCheckGunSmall = 0;
        // Int Random.Range gives 0 to 99 and the test is <=, so a percentGunShoot of 30 fires on
        // 31 of 100 rolls.
        if (Random.Range(0, 100) <= controller.percentGunShoot)
        {
            controller.animatorCtr.SetTrigger(Helper.gunSmall);
            controller.GunSmallShoot();
        }
    }
    void CheckRocketShoot()
    {
        if (controller.isDie)
        {
            return;
        }
        timeCheckRocket += Time.deltaTime;
        if (timeCheckRocket < timeCheckRocketShoot)
        {
            return;
        }
        timeCheckRocket = 0;
        if (Random.Range(0, 100) <= controller.percentGunShoot)
        {
            controller.animatorCtr.SetTrigger(Helper.rocketLGun);
            controller.StartCoroutine(controller.GunRocketShoot());
        }
    }
    void CheckLazeGun()
    {
        if ( !controller.isLazeGun)
        {
            return;
        }

        timeCheckLaze += Time.deltaTime;
        // Strict comparison: the cycle moves on only after more than 2 s have accumulated.
        if (timeCheckLaze <= timeCheckLazeGun)
        {
            return;
        }
        // The player side is sampled once when the warning starts and reused by ShootLaze, so
        // moving during the warning does not change the aim.
        if (!isWarning)
        {
            isWarning = true;
            posPlayer = GetPosPlayer();
            switch (posPlayer)
            {
                // Middle needs no gun rotation trigger.
                case PostionPlayer.MIDDLE:
                    break;
                case PostionPlayer.LEFT:
                    controller.animatorCtr.SetTrigger(Helper.rotateGunL);
                    break;
                case PostionPlayer.RIGHT:
                    controller.animatorCtr.SetTrigger(Helper.rotateGunR);
                    break;
            }

        }
        if (isWarning)
        {

            // The warning stays up until 3.3 s have elapsed, and WaringLaze only activates it when
            // it is not already active.
            if (timeCheckLaze <= timeCheckLazeGun + timeChecWarning)
            {
                
                WaringLaze();
                


            }
            else
            {
                controller.warning.SetActive(false);
                // The cycle restarts from zero here, so the next wait counts down during the
                // coroutine's 0.3 s delay.
                timeCheckLaze = 0;
                isWarning = false;
                controller.StartCoroutine(ShootLaze());
              
               


            }
        }
    }
    void CheckGunTopShoot()
    {
        // Phase-2 guns make no random roll: they fire on every period while the flag is set and
        // the tank is alive.
        if (!controller.isGunPhase2 ||   controller.isDie)
        {
            return;
            
        }
        timeCheckGunTop += Time.deltaTime;
        if (timeCheckGunTop < timeGunTopShoot)
        {
            return;
        }
        timeCheckGunTop = 0;
        controller.animatorCtr.SetTrigger(Helper.gunTop);
        controller.GunTopShoot();
    }
    void CheckTowGunSideShoot()
    {
        if ( !controller.isGunPhase2  || controller.isDie)
        {
            return;
        }
        timeCheckGunSide += Time.deltaTime;
        if (timeCheckGunSide < timeGunSideShoot)
        {
            return;
        }
        timeCheckGunSide = 0;
        controller.animatorCtr.SetTrigger(Helper.bigGun);
        controller.GunSnackShoot();
    }
    IEnumerator ShootLaze()
    {
        // Middle has its own laser animation; left and right share one, since the gun was already
        // rotated during the warning.
        switch (posPlayer)
        {
            case PostionPlayer.MIDDLE:
                controller.animatorCtr.SetTrigger(Helper.gunLazeMid);
                break;
            case PostionPlayer.LEFT:
            case PostionPlayer.RIGHT:
                controller.animatorCtr.SetTrigger(Helper.gunLaze);
                break;
        }
        // Gap between the laser animation trigger and the actual shot.
        yield return new WaitForSeconds(0.3f);
        controller.GunLazeShoot();
    }
    void WaringLaze()
    {
        if (!controller.warning.activeSelf)
        {
            controller.warning.SetActive(true);
        }
    }
    PostionPlayer GetPosPlayer()
    {
        PostionPlayer pos = PostionPlayer.LEFT;
        // Example: ship x -2 is LEFT, 2 is RIGHT, and exactly 1.5 is MIDDLE because both
        // comparisons are strict.
        if (Singleton<GameController>.Instance.shipController.transform.position.x < -offsetX)
        {
            pos = PostionPlayer.LEFT;
        }
        else if (Singleton<GameController>.Instance.shipController.transform.position.x > offsetX)
        {
            pos = PostionPlayer.RIGHT;
        }
        else
        {
            pos = PostionPlayer.MIDDLE;
        }
        return pos;
    }
}
