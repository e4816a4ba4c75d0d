/*
 * Slash attack for the zone-10 mini boss. The boss drops random movement and drifts between points
 * from GetRandomPositionInRange while playing arm slash animations. IEAttack picks a slash id and
 * sets it on the animator every timeShootDelay seconds, and IECloseArm ends that loop six seconds
 * after it starts. Animation events from MB2Z10AnimationEventHandler switch the hand colliders on
 * and off to match each swing. A final two-second pause precedes the state change, which restores
 * random movement and hides the hands.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class MB2Z10SlashAction : FSMActionBoss {
    #region === Override ===

    private MiniBoss2Zone10Controller _controller;

    [Range(0, 1f)]
    [SerializeField]
    private float damageHandRatio;

    public MB2Z10HandDamage[] hands;

    [SerializeField]
    private float timeShootDelay; // cứ bao nhieu thời gian sẽ là 1 lần Shot

    private bool isActing;

    #endregion

    private bool isMoveByAction;
    private MoveLineAction moveController;
    private Vector3 targetMove;
    [SerializeField]
    private Vector2 deltaLeftRight;
    [SerializeField]
    private Vector2 deltaTopCenter;

    private MB2Z10AnimationEventHandler _animEventHandler;

    private int slashActionId = -1;

    #region === Action ===

    private void Awake()
    {
        // The move controller is created in Awake so it exists before Init and OnUpdate use it.
        moveController = new MoveLineAction();
    }

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Zone10Controller)enemy;
        
        // The first drift target is picked at Init, so the boss heads there first once the slash
        // state begins.
        targetMove = GetTargetMove();
        // Each hand gets damageHandRatio of the ship's maxHp; for example, 0.2 × 1000 gives 200.
        float damage = damageHandRatio * GameController.Instance.shipController.maxHp;

        hands.ToList().ForEach(x => { x.Init(damage); });

        _animEventHandler = _controller._animator.GetComponent<MB2Z10AnimationEventHandler>();
        // Without the handler component no events arrive, so this class never enables the hand
        // colliders.
        if (_animEventHandler != null)
        {
            _animEventHandler.OnAnimationEventCallback += OnAnimationEventCallback;
        }
    }

    public override void OnEnter()
    {
        base.OnEnter();
        MoveToCenter();

        hands.ToList().ForEach(x =>
        {
            // Hands appear with colliders off, so they only deal damage between a slash-attack
            // event and its end event.
            x.GetComponent<Collider2D>().enabled = false;
            x.gameObject.SetActive(true);
        });
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (isMoveByAction)
        {
            // On reaching the target at speed 1, a new random target is picked and the move
            // controller is reset, so the boss keeps drifting until isMoveByAction is cleared.
            moveController.MoveToTargetWithSpeed(_controller.transform, targetMove, 1f, () => {
                targetMove = GetTargetMove();
                moveController.SetupBeforMove();
            });
        }
    }

    private void OnAnimationEventCallback(MB2Z10AnimationEventHandler.EAnimationEvent animEvent)
    {
        // Events arriving outside the acting window are ignored, so the arm-close animation cannot
        // switch hit areas on; a slash's end still switches them off.
        if (!isActing && animEvent != MB2Z10AnimationEventHandler.EAnimationEvent.EVENT_SLASH_ATTACK_END)
        {
            return;
        }
        switch (animEvent)
        {
            case MB2Z10AnimationEventHandler.EAnimationEvent.EVENT_SLASH_ATTACK:
                // slashActionId mirrors the ArmAttackAction integer: 0 enables hands[0], 1 enables
                // hands[1], and 2 enables both; -1 enables none.
                switch (slashActionId)
                {
                    case 0:
                        hands[0].GetComponent<Collider2D>().enabled = true;
                        break;
                    case 1:
                        hands[1].GetComponent<Collider2D>().enabled = true;
                        break;
                    case 2:
                        hands[0].GetComponent<Collider2D>().enabled = true;
                        hands[1].GetComponent<Collider2D>().enabled = true;
                        break;
                    default:
                        break;
                }
                break;

            case MB2Z10AnimationEventHandler.EAnimationEvent.EVENT_SLASH_ATTACK_END:
                // Both colliders are switched off regardless of which were on.
                hands[0].GetComponent<Collider2D>().enabled = false;
                hands[1].GetComponent<Collider2D>().enabled = false;
                break;

            default:
                break;
        }
    }

    #endregion

    #region === Private ===

    private Vector3 GetTargetMove()
    {
        return _controller.GetRandomPositionInRange(deltaLeftRight.x, deltaLeftRight.y, deltaTopCenter.x, deltaTopCenter.y);
    }

    private void MoveToCenter()
    {
        _controller.isMoveRandomly = false;

        isMoveByAction = true;
        StartCoroutine(IEAttack());
    }

    private IEnumerator IEAttack()
    {
        // Reset to -1 so a slash event arriving before the first pick enables no hand.
        slashActionId = -1;
        int random = 0;

        isActing = true;

        // For example, with timeShootDelay 2.5, slashes start at 3, 5.5 and 8 s; at 10.5 s
        // isActing is false, since IECloseArm cleared it at 9 s, so the loop exits.
        yield return new WaitForSeconds(3);


        StartCoroutine(IECloseArm());
        while (isActing)
        {
            random = Random.Range(0, 3);
            slashActionId = random;
            _controller._animator.SetInteger("ArmAttackAction", random); // Start ATK Animation Event

            yield return new WaitForSeconds(timeShootDelay);
        }

        // The last wait is followed by two more seconds before the state changes, random movement
        // resumes and the hands are hidden with colliders off.
        yield return new WaitForSeconds(2);

        _controller.ChangeAttackState();

        _controller.isMoveRandomly = true;

        hands.ToList().ForEach(x =>
        {
            x.gameObject.SetActive(false);
            x.GetComponent<Collider2D>().enabled = false;
        });

        yield return null;
    }
    private IEnumerator IECloseArm()
    {
        yield return new WaitForSeconds(6);

        // Clearing isActing stops IEAttack from picking new slashes, and clearing isMoveByAction
        // stops the drift in OnUpdate.
        isActing = false;
        _controller._animator.SetTrigger("ArmClose");
        isMoveByAction = false;
    }
    #endregion
}
