/*
 * Boss attack state for the arrow volley. While it is active, it turns both hands toward the
 * player's ship each frame. After TIME_ACTION seconds it resets the animator, hides the arrow
 * objects and asks the controller to pick the next attack. The arrows themselves are fired by
 * animation events: Init subscribes to the animator's event handler, and the left and right arrow
 * events fire bullet waves 10 and 11. Init must run before OnEnter so that _controller is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class MB2Z10ArrowAttackAction : FSMActionBoss {
    MiniBoss2Zone10Controller _controller;
    [SerializeField] float TIME_ACTION;
    [SerializeField] GameObject[] goArrows;
    [SerializeField] GameObject leftHand;
    [SerializeField] GameObject rightHand;
    bool isAttacking = false;

    MB2Z10AnimationEventHandler _animEventHandler;

    public override void Init(EnemyController enemy) {
        base.Init(enemy);
        _controller = (MiniBoss2Zone10Controller)enemy;
        _animEventHandler = _controller._animator.GetComponent<MB2Z10AnimationEventHandler>();
        if (_animEventHandler != null) {
            // If the animator has no handler, this state never fires its arrow waves.
            _animEventHandler.OnAnimationEventCallback += OnAnimationEventCallback;
        }
    }

    public override void OnEnter() {
        base.OnEnter();
        isAttacking = true;
        StartCoroutine(IEChangeState());
    }

    public override void OnUpdate() {
        base.OnUpdate();
        if (isAttacking) {
            RotateHand(leftHand.transform, Singleton<GameController>.Instance.shipController.transform);
            RotateHand(rightHand.transform, Singleton<GameController>.Instance.shipController.transform);
        }
    }

    IEnumerator IEChangeState() {
        yield return new WaitForSeconds(TIME_ACTION);
        _controller._animator.SetTrigger("AttackIdle");
        ClearState();
        _controller.ChangeAttackState();
    }

    private void RotateHand(Transform hand, Transform target) {
        Vector2 targetDir = target.position - hand.position;
        // Atan2 gives the angle from the hand to the target measured from +x, and 90 degrees are
        // added to align the hand. For a target straight below, dir (0,-1) gives -90 + 90 = 0.
        float angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg + 90f;
        // A lerp factor of 2*deltaTime eases the hand part of the way each frame instead of
        // snapping it.
        hand.rotation = Quaternion.Lerp(hand.rotation, Quaternion.Euler(0, 0, angle), 2f * Time.deltaTime);
    }

    void ClearState() {
        isAttacking = false;
        for (int i = 0; i < goArrows.Length; i++) {
            goArrows[i].SetActive(false);
        }
    }

    private void OnAnimationEventCallback(MB2Z10AnimationEventHandler.EAnimationEvent animEvent) {
        switch (animEvent) {
            case MB2Z10AnimationEventHandler.EAnimationEvent.EVENT_ARROW_LEFT: {
                    _controller._multiBulletController.listWave[10].Shot();
                    break;
                }
            case MB2Z10AnimationEventHandler.EAnimationEvent.EVENT_ARROW_RIGHT: {
                    _controller._multiBulletController.listWave[11].Shot();
                    break;
                }
        }
    }
}
