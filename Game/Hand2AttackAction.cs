/*
 * Action for the Q1 miniboss that fires its second gun once, with the isGunRocket animator flag
 * set while the state lasts. The state-change timer runs on the controller and calls ChangeState
 * after 4 seconds. Init must run before OnEnter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common.FSM;

public class Hand2AttackAction : FSMAction
{
    private MinibossQ1Controller _controller;
    public Hand2AttackAction(FSMState owner) : base(owner)
    {
    }   

    public void Init(MinibossQ1Controller q1){
        this._controller = q1;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Hand2Attack();
        _controller.StartCoroutine(ChangeState());
        _controller.animatorController.SetBool("isGunRocket", true);
    }
    public override void OnExit()
    {
        base.OnExit();
        _controller.animatorController.SetBool("isGunRocket", false);
    }

    private void Hand2Attack(){
        // Cast as PartHand1, so a PartHand2 here still works and fires its waves 0.3 seconds
        // apart.
        PartHand1 hand2 = (PartHand1)_controller.listGuns[1];
        hand2.HandAttack();
    }

    IEnumerator ChangeState(){
        yield return new WaitForSeconds(4f);
        _controller.ChangeState();
    }
}
