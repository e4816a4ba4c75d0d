/*
 * Picks one random live tentacle and hides it, then keeps it on the player ship's position for
 * TIME_MOVE_TO_PLAYER seconds. It then raises the tentacle there with one of three random attack
 * variants, hides it again and returns it to its old position. Last, it turns its collider and
 * water effect back on and drops the attack animator layer weight back to 0. After
 * TIME_BETWEEN_ATTACK seconds the controller is asked for the next attack state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OctopusTentcleAimingAttackAction : FSMActionBoss
{
    private BossOctopusController _controller;
    [SerializeField] private float TIME_HIDE;
    [SerializeField] private float TIME_MOVE_TO_PLAYER;
    [SerializeField] private float TIME_START;
    [SerializeField] private float TIME_STAY_ATTACK;
    [SerializeField] private float TIME_BETWEEN_ATTACK;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(IEAttack());
        }
    }



    private IEnumerator IEAttack()
    {
        OctopusTentaclePart lastPartRandom = null;
        bool isFollowPlayer = false;
        for (int i = 0; i < 1; i++)
        {
            OctopusTentaclePart part = _controller._tentacleManager.GetRandomAliveTentacle();
            // When no live tentacle with a bullet controller is found, the whole sequence is
            // skipped. The wait and the state change still happen.
            if (part != null && part.bulletController != null)
            {
                Animator animator = part.GetAnimator();
                // The attack layer weight stays at 1 for the whole sequence and goes back to 0
                // only at the end.
                animator.SetLayerWeight((int)OctopusTentacleManager.ETentacleLayer.AttackTentacle, 1);
                animator.SetTrigger("TentacleHide");
                // The collider and water effect stay off while the tentacle is hidden, until it
                // rises at the player's position.
                part.ActiveBoxCollider(false);
                part.ActiveFxWater(false);
                yield return new WaitForSeconds(TIME_HIDE + TIME_START);
                var tentacle = part.transformEnemy.gameObject;
                // The starting position is kept so the tentacle can be put back after the second
                // hide.
                Vector3 oldPos = tentacle.transform.position;
                isFollowPlayer = true;
                // The first delegate places the tentacle on the ship's current position. The
                // second delegate reports the stop condition, which becomes true when
                // isFollowPlayer is cleared after TIME_MOVE_TO_PLAYER.
                StartCoroutine(Helper.StartThread(() => { tentacle.transform.position = GameController.Instance.shipController.transform.position; },
                () => { return !isFollowPlayer; }));
                yield return new WaitForSeconds(TIME_MOVE_TO_PLAYER);
                isFollowPlayer = false;
                animator.SetTrigger("TentacleStart");
                // Random.Range with int arguments excludes the upper bound, so the variant is 0, 1
                // or 2.
                animator.SetInteger("TentacleParam", Random.Range(0, 3));
                part.ActiveBoxCollider(true);
                part.ReSetPositionFxWater();
                part.ActiveFxWater(true);
                yield return new WaitForSeconds(TIME_STAY_ATTACK);
                animator.SetTrigger("TentacleHide2");
                part.ActiveBoxCollider(false);
                part.ActiveFxWater(false);
                yield return new WaitForSeconds(TIME_HIDE + TIME_START);
                // The position is restored only after the second hide has played for TIME_HIDE +
                // TIME_START seconds.
                tentacle.transform.position = oldPos;
                yield return new WaitForSeconds(TIME_MOVE_TO_PLAYER);
                part.ActiveBoxCollider(true);
                part.ReSetPositionFxWater();
                part.ActiveFxWater(true);
                animator.SetTrigger("TentacleFinish");
                animator.SetLayerWeight((int)OctopusTentacleManager.ETentacleLayer.AttackTentacle, 0);
            }
            lastPartRandom = part;
            yield return new WaitForSeconds(TIME_BETWEEN_ATTACK);
        }
        yield return null;
        _controller.ChangeAttackState();
    }
}
