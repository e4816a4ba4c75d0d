/*
 * Runs a hand-slam attack while bullets fire. OnEnter starts IEAttackBullet, which fires waves
 * 11–13 each timeBetweenDelay while isAttacking holds. It also starts IEDelayAttack, which picks a
 * random hand, switches its bone to Override and keeps turning it toward the ship. IEAttackHand
 * then stops the aiming, tweens the hand to the ship's position and back, and restores its pose.
 * Only after that does the state end, which also stops the bullets.
 */
using System.Linq;
using System.Collections;
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

public class MB2Z11ArmAttackAction : FSMActionBoss
{
    private MiniBoss2Z11Controller _controller;

    [SerializeField]
    private float timeBetweenDelay;
    [SerializeField]
    [Range(0f, 1f)]
    private float damagePercentOnHand;

    [SerializeField]
    private MB2Z11ArmDamage[] hands;
    [SerializeField]
    private float speedHandAttack;
    [SerializeField]
    private float timeDelayAttackHand;

    private MB2Z11AnimationEventHandler animHandler;
    private bool isAttacking;
    private bool isUsingLeftHand;
    private bool isAllHandDead;
    private bool isAimingTarget;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Z11Controller)enemy;
        // Every hand gets the same damage, a fraction of the ship's maxHp at Init; for example,
        // 0.2 of 500 gives 100.
        float damage = damagePercentOnHand * Singleton<GameController>.Instance.shipController.maxHp;
        hands.ToList().ForEach(x => x.Init(damage));
        animHandler = _controller._animator.GetComponent<MB2Z11AnimationEventHandler>();
        if (animHandler != null)
        {
            animHandler.OnAnimationEventCallback += OnAnimationEventCallback;
        }
    }

    public override void OnEnter()
    {
        base.OnEnter();

        isAttacking = true;

        // Coroutines cannot start on an inactive object. In that case nothing runs, and this state
        // never calls ChangeAttackState by itself.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(IEDelayAttack());
            StartCoroutine(IEAttackBullet());
        }
    }

    private IEnumerator IEDelayAttack()
    {
        yield return new WaitForSeconds(timeDelayAttackHand);

        // The integer Random.Range excludes its upper bound, so the result is 0 or 1. 0 is the
        // left hand (animator param 30) and 1 is the right (31).
        int indexHand = Random.Range(0, 2);
        bool isLeftHand = indexHand == 0;
        _controller._animator.SetInteger("Layer1_Param", isLeftHand ? 30 : 31);
        hands[indexHand].GetComponent<SkeletonUtilityBone>().mode = SkeletonUtilityBone.Mode.Override;
        AimingPlayer(hands[indexHand].gameObject, isLeftHand);

        StartCoroutine(IEAttackHand(hands[indexHand].gameObject));
    }

    private void AimingPlayer(GameObject hand, bool isLeft)
    {
        isAimingTarget = true;
        // The lambda returning !isAimingTarget reads the flag that IEAttackHand clears after 1 s.
        Helper.StartActionNotUseCorutines(() =>
        {
            StartCoroutine(Helper.StartThread(() =>
            {
                Helper.LookAtToDirectionAngleDetal(hand.transform.position - Singleton<GameController>.Instance.shipController.transform.position, hand, isLeft ? 90 : -90, 500);
            }, () => { return !isAimingTarget; }, null, 0.01f));
        }, 0.1f);
    }
    private IEnumerator IEAttackBullet()
    {
        while (isAttacking && gameObject.activeInHierarchy)
        {
            _controller._bulletController.listWave[11].Shot();
            _controller._bulletController.listWave[12].Shot();
            _controller._bulletController.listWave[13].Shot();
            yield return new WaitForSeconds(timeBetweenDelay);
        }
    }

    private void OnAnimationEventCallback(MB2Z11AnimationEventHandler.EAnimationEvent animEvent)
    {
        switch (animEvent)
        {
        }
    }

    private IEnumerator IEAttackHand(GameObject hand)
    {

        yield return new WaitForSeconds(1f);
        isAimingTarget = false;

        Vector3 cachedPosition = hand.transform.position;
        Vector3 cachedLocalPosition = hand.transform.localPosition;
        Quaternion cachedLocalRotation = hand.transform.localRotation;

        // The target is captured once, so the hand flies to where the ship was, not after it.
        Vector3 targetPosition = Singleton<GameController>.Instance.shipController.transform.position;

        // Duration is the 2D distance from this object's position to the target divided by
        // speedHandAttack; 6 units at speed 3 take 2 s.
        float timeMoveDown = Vector2.Distance(transform.position, targetPosition) / speedHandAttack;

        hand.transform.DOMove(targetPosition, timeMoveDown).OnComplete(() =>
        {
            float timeMoveBack = Vector2.Distance(cachedPosition, hand.transform.position) / speedHandAttack;
            hand.transform.DOMove(cachedPosition, timeMoveBack).OnComplete(() =>
            {
                // Setting localPosition after the world-space return undoes any offset left by
                // parent movement during the tweens.
                hand.transform.localPosition = cachedLocalPosition;
                hand.transform.DOLocalRotateQuaternion(cachedLocalRotation, 0.5f);
                hand.GetComponent<SkeletonUtilityBone>().mode = SkeletonUtilityBone.Mode.Follow;
                ChangeAttackState();
            });
        });
    }

    private void ChangeAttackState()
    {
        // Clearing isAttacking ends IEAttackBullet at its next loop check.
        isAttacking = false;
        _controller._animator.SetInteger("Layer1_Param", -1);
        _controller.ChangeAttackState();
    }
}
