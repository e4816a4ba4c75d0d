/*
 * Makes an enemy bullet that tweens to a given position and then drifts slowly toward a target
 * picked at Init. After timeAutoDestroy seconds of drifting, it plays a Disappear animation and
 * returns itself to the bullet pool.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class LaserPairSplitBullet : EnemyBullet
{
    [SerializeField] private float timeAutoDestroy;
    private MiniBoss1Z11Controller _controller;
    private Vector3 targetMove = Vector3.zero;
    public Animator animator;

    private float counter = 0;
    private bool isStartCounting = false;
    public override void Init(Object character)
    {
        base.Init(character);
        // The cast throws unless the owning enemy controller is a MiniBoss1Z11Controller.
        _controller = (MiniBoss1Z11Controller)enemyController;
        targetMove = _controller.GetRandomPositionInRange(0, 0, -2 * GameManager.Instance.tranSideTop.position.y, 0);
    }
    public override void UpdateMove()
    {
        if (isStartCounting)
        {
            // Drift runs at 0.2 units per second and only after the MoveToPosition tween has
            // finished.
            transform.position = Vector3.MoveTowards(transform.position, targetMove, Time.deltaTime * 0.2f);
            counter += Time.deltaTime;
            if (counter > timeAutoDestroy)
            {
                counter = 0;
                isStartCounting = false;
                AutoDestroy();
            }
        }
    }

    public void MoveToPosition(Vector3 destination)
    {
        counter = 0;
        isStartCounting = false;
        // Counting restarts at zero, so calling this again resets the countdown.
        transform.DOMove(destination, 0.3f).OnComplete(() =>
        {
            isStartCounting = true;
        });
    }

    private void AutoDestroy()
    {
        // Unity cannot start a coroutine on an inactive object.
        if (!gameObject.activeInHierarchy) return;
        StartCoroutine(IEAutoDestroy());
    }
    private IEnumerator IEAutoDestroy()
    {
        animator.SetTrigger("Disappear");
        yield return new WaitForSeconds(1);
        // The object may have been turned off during the wait, in which case it is not released
        // again.
        if (!gameObject.activeInHierarchy) yield break;
        UbhSingletonMonoBehavior<UbhObjectPool>.instance.ReleaseBullet(this);
    }
}
