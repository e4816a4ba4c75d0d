using DG.Tweening;
using SkyForce.Singleton;
using System.Collections;
using UnityEngine;

/// <summary>
/// Player se la zone damage khi attack xong
/// 1. Animation nhe tay
/// 2. Nhang target va bat dau ngam target
/// 3. Nhag vuot qua target
/// 4. Nhay ve initial position
/// </summary>
public class CrabAttackPincers : FSMActionBoss
{
    /// <summary>
    /// Pincer strike state: aim a hand at the ship, lunge to the ship's position once the animation
    /// signals EVENT_PINCER_OUT, then return to the starting spot.
    /// </summary>
    private BossCrabController _controller;

    //==========BOSS=============
    [Header("====== Attack LEG Laser =====")]
    [Range(0, 1)]
    public float damagePerSecond;
    private float damage;
    [SerializeField] PartEnemy leftHandPart;
    [SerializeField] PartEnemy rightHandPart;
    [SerializeField] CrabPincerDamage leftSpinePincer;
    [SerializeField] CrabPincerDamage rightSpinePincer;
    private bool isAmingTarget;
    private bool isUsingLeftHand;
    float speedAttack = 10;
    private BossCrabAnimationEventHandler _animEventHandler;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossCrabController)enemy;

        _animEventHandler = _controller.animator.GetComponent<BossCrabAnimationEventHandler>();
        if (_animEventHandler != null)
        {
            // Subscribed once in Init. The lunge only starts when the animation fires EVENT_PINCER_OUT,
            // so the strike depends on that event being present in both pincer animations.
            _animEventHandler.OnAnimationEventCallback += OnAnimationEventCallback;
        }

        // Damage is a fraction of the ship's max HP. With 0.2 and max HP 500, a pincer hit deals
        // 100. It is computed once here, so later changes to maxHp are not picked up.
        damage = damagePerSecond * GameController.Instance.shipController.maxHp;
        leftSpinePincer.Init(damage);
        rightSpinePincer.Init(damage);
    }

    public override void OnEnter()
    {
        base.OnEnter();

        // Check bothCrab hand die
        if (leftHandPart.isDie && rightHandPart.isDie)
        {
            // With both hands dead there is nothing to strike with, so the state hands straight
            // back to attack selection.
            _controller.ChangeStateAttack();
            return;
        }

        // Check choose hand
        if (leftHandPart.isDie == false && rightHandPart.isDie == false) isUsingLeftHand = GameController.Instance.shipController.transform.position.x > _controller.transform.position.x;
        else isUsingLeftHand = !leftHandPart.isDie;

        // With both hands alive, the left hand is used when the ship's x is greater than the
        // boss's. Otherwise the surviving hand is used.
        StartCoroutine(IEAttack());
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    private IEnumerator IEAttack()
    {
        yield return new WaitForSeconds(0.25f);
        _controller.animator.SetTrigger(isUsingLeftHand ? "Pincer_L_Attack" : "Pincer_R_Attack");

        // Aiming starts with the trigger and keeps turning the hand until AttackPlayer clears
        // isAmingTarget.
        AimingPlayer(isUsingLeftHand ? leftSpinePincer.gameObject : rightSpinePincer.gameObject, isUsingLeftHand);
    }

    /*
     * Xoay tay va ngam target
     */
    private void AimingPlayer(GameObject hand, bool isLeft)
    {
        isAmingTarget = true;
        Helper.StartActionNotUseCorutines(() =>
        {
            StartCoroutine(Helper.StartThread(() =>
            {
                // After a 0.3 s delay this runs every 0.01 s while isAmingTarget stays true. The
                // angle offset is 90 for the left hand and -90 for the right.
                Helper.LookAtToDirectionAngleDetal(hand.transform.position - GameController.Instance.shipController.transform.position, hand, isLeft ? 90 : -90, 500);
            }, () => { return !isAmingTarget; }, null, .01f));
        }, 0.3f);
    }

    /*
     * 1. Nhang tay ve target
     * 2. Nhang tay ve initial position
     */
    private void AttackPlayer(GameObject hand, bool isLeft)
    {
        // Stops the aiming loop so it no longer turns the hand during the lunge. The hand part's
        // box collider stays off until the hand is back.
        isAmingTarget = false;
        if (isLeft) leftHandPart.ActiveBoxCollider(false);
        else rightHandPart.ActiveBoxCollider(false);

        var target = GameController.Instance.shipController.transform.position;
        // This is a tween duration. The distance is measured from the boss, not the hand, and
        // divided by speedAttack: 5 units / 10 gives 0.5 s.
        var duration = Vector2.Distance(target, transform.position) / speedAttack;
        Vector3 rememberPosition = hand.transform.position;
        Vector3 rememberLocalPosition = hand.transform.localPosition;
        hand.transform.DOMove(target, duration).OnComplete(() =>
        {
            //=== MOVE BACK ================
            var durationBack = Vector2.Distance(rememberPosition, this.transform.position) / speedAttack;
            hand.transform.DOMove(rememberPosition, durationBack).OnComplete(() =>
            {
                //== FININSH MOVE BACK =============
                hand.transform.localPosition = rememberLocalPosition;
                hand.transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 0), 0.5f);

                // The state change, finish trigger and collider re-enable all happen together,
                // only after the hand is back.
                _controller.ChangeStateAttack();
                _controller.animator.SetTrigger("Pincer_Finish_Attack");

                if (isLeft) leftHandPart.ActiveBoxCollider(true);
                else rightHandPart.ActiveBoxCollider(true);
            });
        });
    }

    #region ANIMATION EVENT
    public void OnAnimationEventCallback(BossCrabAnimationEventHandler.EBossCrabEvent animEvent)
    {
        switch (animEvent)
        {
            case BossCrabAnimationEventHandler.EBossCrabEvent.EVENT_PINCER_OUT:
                HandlePincerOut();
                break;
        }
    }

    private void HandlePincerOut()
    {
        AttackPlayer(isUsingLeftHand ? leftSpinePincer.gameObject : rightSpinePincer.gameObject, isUsingLeftHand);
    }
    #endregion
}
