/*
 * FSM action that fires two waves of electric balls, one per spawn point and 1 s apart, then ends
 * the gun-base animation and asks the boss for its next attack.
 */
using System.Collections;
using UnityEngine;

public class OctopusBodyElectricBallAction : FSMActionBoss
{
    private BossOctopusController _controller;
    [SerializeField] private GameObject prefabBullet;
    [SerializeField] private Transform[] tranSpawnBall;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;
    }
    public override void OnEnter()
    {
        base.OnEnter();
        if (gameObject.activeInHierarchy) StartCoroutine(IEShoot());
    }

    IEnumerator IEShoot()
    {
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < tranSpawnBall.Length; j++)
            {
                var bullet = UbhObjectPool.instance.GetBullet(prefabBullet, tranSpawnBall[j].position, Quaternion.identity);
                // A null bullet from the pool is skipped, and that wave has one ball fewer.
                if (bullet != null)
                {
                    // x lies between the side edges inset by 1; y lies between 0 and top − 2·top +
                    // 0.5, so with the top edge at y 5 the bound is −4.5 and y lands between −4.5
                    // and 0.
                    var posRandom = _controller.GetRandomPositionInRange(1f, -1f, -Singleton<GameManager>.Instance.tranSideTop.position.y * 2f + .5f, 0);
                    bullet.GetComponent<BulletElectricBallOctopus>().MoveToPosition(posRandom);
                }
            }
            yield return new WaitForSeconds(1f);
        }
        _controller._animator.SetTrigger("GunBaseFinish");
        _controller.ChangeAttackState();
    }
}
