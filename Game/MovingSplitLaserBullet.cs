/*
 * A boss bullet homes normally until timeHoming elapses, then retargets to a random point near the
 * bottom of the play area. When it reaches that point, or after timeOut seconds, it releases
 * quantitySubBullet laser sub-bullets around itself and returns to the pool. Init picks the point
 * and registers the retarget callback. UpdateMove steers toward the point each frame.
 * OnMoveCompleted starts the spawn coroutine, and OnDisable stops it. isAttackDone keeps the
 * arrival path and the timeout path from both starting the spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovingSplitLaserBullet : BBZ11CustomStopHomingAfterTime
{
    /// <summary>
    /// This is how many seconds of moving toward the point are allowed before the split happens
    /// anyway.
    /// </summary>
    private float timeOut = 4;

    [SerializeField]
    private float timeHoming;
    [Header("Spawn sub-bullet")]
    [SerializeField]
    private GameObject prfSubBullet;
    [SerializeField]
    private int quantitySubBullet;
    [SerializeField]
    private float spawnRange;

    private Vector3 targetMove;
    private bool isMoving;
    private bool isMoveFinished;
    private float counter;
    private MiniBoss1Z11Controller _controller;
    private Coroutine coroutineSpawn;
    [SerializeField]
    private GameObject targetHoming;
    private bool isAttackDone;
    public override void Init(Object character)
    {
        base.Init(character);
        _controller = (MiniBoss1Z11Controller)enemyController;
        // The destination is fixed here, once per Init, and the callback only applies it.
        targetMove = GetRandomPosAutoExplosion();
        SetAutoStopHoming(timeHoming, () =>
         {
             isAttackDone = false;
             counter = 0;
             m_homing = true;
             isMoving = true;
             if (targetHoming == null)
             {
                // A helper object is created the first time and reused, so the homing code has a
                // Transform that sits on a fixed point.
                targetHoming = new GameObject("tmp target hopming");
             }

             targetHoming.transform.position = targetMove;
             m_homingTarget = targetHoming.transform;
         });
    }

    public override void UpdateMove()
    {
        base.UpdateMove();
        if (isMoving)
        {
            m_homing = true;
            targetHoming.transform.position = targetMove;
            m_homingTarget = targetHoming.transform;
            float distance = Vector2.Distance(transform.position, m_homingTarget.position);
            // The bullet counts as arrived within 0.6 units of the point, and that stops further
            // movement checks.
            if (distance <= 0.6f)
            {
                counter = 0;
                isMoving = false;
                // A scatter already started by the fallback is not started again.
                if (!isAttackDone)
                {
                    OnMoveCompleted();
                }
            }

            // The counter only advances while isMoving is set, so it measures time spent heading
            // for the point.
            counter += Time.deltaTime;

            // This is the fallback for a bullet that never gets close. With timeOut 4, it still
            // splits after about four seconds of moving.
            if (!isAttackDone && counter >= timeOut && gameObject.activeInHierarchy)
            {
                OnMoveCompleted();
            }
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        isMoving = false;
        if (coroutineSpawn != null)
        {
            StopCoroutine(coroutineSpawn);
        }
    }

    private void OnMoveCompleted()
    {
        if (gameObject.activeInHierarchy)
        {
            // Any earlier spawn run is stopped first, so two runs never overlap.
            if (coroutineSpawn != null)
            {
                StopCoroutine(coroutineSpawn);
            }
            coroutineSpawn = StartCoroutine(IEMoveCompleted());
        }
    }

    IEnumerator IEMoveCompleted()
    {
        isAttackDone = true;
        for (int i = 0; i < quantitySubBullet; i++)
        {
            LaserPairSplitBullet bullet = UbhSingletonMonoBehavior<UbhObjectPool>.instance.GetBullet(prfSubBullet, transform.position, Quaternion.identity, false) as LaserPairSplitBullet;
            if (bullet != null)
            {
                bullet.Init(_controller);
                bullet.MoveToPosition(GetRandomPositionAround(spawnRange));
            }
            // Sub-bullets are staggered 0.05 s apart. For example, 6 of them take about 0.3 s
            // before the parent is released.
            yield return new WaitForSeconds(0.05f);
        }
        // One more frame passes before this bullet hands itself back to the pool.
        yield return null;
        UbhSingletonMonoBehavior<UbhObjectPool>.instance.ReleaseBullet(this, false);
    }

    private Vector3 GetRandomPositionAround(float range)
    {
        Vector3 randomPos = Vector3.zero;
        // The result lies in a square of side 2×range centred on the bullet, not a circle, and its
        // z is 0.
        randomPos.x = Random.Range(transform.position.x - range, transform.position.x + range);
        randomPos.y = Random.Range(transform.position.y - range, transform.position.y + range);
        return randomPos;
    }

    private Vector3 GetRandomPosAutoExplosion()
    {
        // Y is random between 0 and 1.5 units above the bottom marker. X stays 1.5 units inside
        // the left and right markers.
        float posY = Random.Range(0f, Singleton<GameManager>.Instance.tranSideBottom.position.y + 1.5f);
        float posX = Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + 1.5f, Singleton<GameManager>.Instance.tranSideRight.position.x - 1.5f);

        return new Vector3(posX, posY, 0);
    }
}
