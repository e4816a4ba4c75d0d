/*
 * Action for the Q1 miniboss that attacks with its first gun and moves on after a fixed delay.
 * Init must supply the controller before OnEnter. On enter it makes that gun attack five times in
 * the same frame and sets the isGunShoot animator flag. It also starts a 5 second timer on the
 * controller that calls ChangeState, and OnExit clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common.FSM;

public class Hand1AttackAction : FSMAction
{
    private MinibossQ1Controller _controller;
    public Hand1AttackAction(FSMState owner) : base(owner)
    {
    }

    public void Init (MinibossQ1Controller q1){ 
        this._controller = q1;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Hand1Attack();
        _controller.StartCoroutine(ChangeState());
        _controller.animatorController.SetBool("isGunShoot", true);
    }
    public override void OnExit()
    {
        base.OnExit();
        _controller.animatorController.SetBool("isGunShoot", false);
    }

    private void Hand1Attack(){
        // The cast throws if the first gun is not a PartHand1 or a subclass of it.
        PartHand1 hand1 = (PartHand1)_controller.listGuns[0];
         for(int i = 0; i < 5; i++){
            // Five calls in one frame, so each of the gun's waves fires five times at once.
            hand1.HandAttack();
        }
    }

    IEnumerator ChangeState(){
        yield return new WaitForSeconds(5f);
        _controller.ChangeState();
    }
}
