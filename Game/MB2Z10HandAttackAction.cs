/*
 * A boss action that slides the boss sideways to the player ship's x over one second and pauses
 * its random movement. It then turns on the hand hitboxes and sets AttackAction to 5. After 2.5
 * seconds it restores random movement, asks the controller for the next attack state and hides the
 * hands. Init must run before OnEnter, because it caches the controller and hand damage.
 */
using DG.Tweening;
using System.Collections;
using System.Linq;
using UnityEngine;

public class MB2Z10HandAttackAction : FSMActionBoss
{
    MiniBoss2Zone10Controller _controller;
    [SerializeField, Range(0, 1)]
    float damageHandRatio;
    public MB2Z10HandDamage[] hands;
    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = enemy as MiniBoss2Zone10Controller;
        // Hand damage is a fraction of the ship's max HP. For example, a ratio of 0.2 with maxHp
        // 500 gives 100 for each hand.
        var damage = damageHandRatio * GameController.Instance.shipController.maxHp;
        hands.ToList().ForEach(x => x.Init(damage));
    }
    public override void OnEnter()
    {
        base.OnEnter();
        MoveOpposite();
    }

    void MoveOpposite()
    {
        var des = new Vector3(GameController.Instance.shipController.transform.position.x, _controller.transform.position.y, 0);
        _controller.isMoveRandomly = false;
        // The hands switch on only after the slide completes, so they cannot hit anything while
        // the boss is still moving.
        _controller.transform.DOMove(des, 1f, false).OnComplete(() =>
        {
            hands.ToList().ForEach(x => x.gameObject.SetActive(true));
            OnMoveOppositeCompleted();
        });
    }

    void OnMoveOppositeCompleted()
    {
        _controller._animator.SetInteger("AttackAction", 5);
        StartCoroutine(IEOnActionCompleted());
    }

    IEnumerator IEOnActionCompleted()
    {
        yield return new WaitForSeconds(2.5f);
        _controller.moveController.SetupBeforMove();
        _controller.isMoveRandomly = true;
        _controller.ChangeAttackState();
        hands.ToList().ForEach(x => x.gameObject.SetActive(false));
    }
}
