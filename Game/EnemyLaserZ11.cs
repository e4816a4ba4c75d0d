/*
 * A stationary laser enemy plays its start animation with its hitbox off, then turns its collider
 * on for TIME_ATTACK seconds. It then plays a finish trigger, waits one second and removes itself
 * through the game controller.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EnemyLaserZ11 : EnemyMoveStraight
{
    [Header("===== Enemy Laser =====")]

    [SerializeField]
    private Animator _animator;
    [SerializeField]
    private Collider2D _collider;
    [SerializeField]
    private float TIME_ATTACK;

    private float animStartLength;
    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        _collider.enabled = false;
        var clips = _animator.runtimeAnimatorController.animationClips;
        // The hitbox stays off for the length of the clip named "start".
        animStartLength = clips.Where(x => x.name == "start").FirstOrDefault().length;
        StartCoroutine(IEStartAttack());
    }
    /// <summary>
    /// This empty override stops the inherited straight movement, so the laser never moves.
    /// </summary>
    protected override void Move(Vector3 dir)
    {
    }

    private IEnumerator IEStartAttack()
    {
        // Animator layer 1 is weighted in for the attack sequence and weighted out again once the
        // finish trigger has played.
        _animator.SetLayerWeight(1, 1);
        _collider.enabled = false;
        yield return new WaitForSeconds(animStartLength);
        _collider.enabled = true;
        _animator.SetTrigger("StartAttack");
        yield return new WaitForSeconds(TIME_ATTACK);
        _collider.enabled = false;
        _animator.SetTrigger("FinishAttack");
        yield return new WaitForSeconds(1f);
        _animator.SetLayerWeight(1, 0);
        Singleton<GameController>.Instance.RemoveEnemy(this, true);
    }
}
