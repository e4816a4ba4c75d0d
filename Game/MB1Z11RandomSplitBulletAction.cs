/*
 * Drops two rounds of pooled bullets 0.4 s apart, one from each of the first two spawn transforms
 * per round. Each bullet is randomly type X or C, and each type gets its own damage percent.
 * Control then goes back to the controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MB1Z11RandomSplitBulletAction : FSMActionBoss
{
    private MiniBoss1Z11Controller _controller;
    [SerializeField] float damagePercentBullet_C;
    [SerializeField] float damagePercentBullet_X;
    /// <summary>
    /// Only indices 0 and 1 are read, so at least two transforms are needed.
    /// </summary>
    [SerializeField] Transform[] transSpawnPositions;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss1Z11Controller)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        // A coroutine cannot start on an inactive object, so in that case no bullets are fired
        // from here.
        if (gameObject.activeInHierarchy)
            StartCoroutine(IEAttack());
    }

    IEnumerator IEAttack()
    {
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                BulletGunSmallMiniBossG1 bullet = GameController.Instance.poolController.GetPoolBulletG1(transSpawnPositions[j].position);
                // The int overload excludes 7, so the speed is 4, 5 or 6.
                float speed = Random.Range(4, 7);
                // The result is 0 or 1 with even odds, choosing X or C.
                int chance = Random.Range(0, 2);
                if (chance == 0)
                {
                    bullet.Init(Vector2.down, true, speed, BulletGunSmallMiniBossG1.TypeBullet.X, 0);
                    bullet.SetUpInfo(damagePercentBullet_X);
                }    
                else
                {
                    bullet.Init(Vector2.down, true, speed, BulletGunSmallMiniBossG1.TypeBullet.C, 0);
                    bullet.SetUpInfo(damagePercentBullet_C);
                }    
            }
            yield return new WaitForSeconds(0.4f);
        }
        // This is reached 0.8 s after entry.
        _controller.ChangeAttackState();
    }
}
