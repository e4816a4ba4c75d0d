/*
 * Fires ink bullets from the spawn points one at a time, 0.3 seconds apart, and sends each bullet
 * toward a random position chosen by the boss controller. After the last spawn point it fires the
 * "GunBaseFinish" trigger and asks the controller for the next attack state.
 */
using DarkTonic.MasterAudio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OctopusHeadPositionAttackAction : FSMActionBoss
{
    private BossOctopusController _controller;

    [SerializeField] private GameObject prfInk;
    [SerializeField] private Transform[] tranSpawn;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        // Unity cannot start a coroutine on an inactive object. When the object is inactive the
        // volley is skipped, and so is the state change at the end of IEShoot.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(IEShoot());
        }
    }

    private IEnumerator IEShoot()
    {
        for (int i = 0; i < tranSpawn.Length; i++)
        {
            UbhBullet bullet = UbhObjectPool.instance.GetBullet(prfInk, tranSpawn[i].position, Quaternion.identity, false);
            if (bullet != null)
            {
                // The vertical bound comes from the top side marker's height, doubled and negated,
                // plus 0.5. For example, a marker at y = 5 gives -9.5.
                Vector3 targetPos = _controller.GetRandomPositionInRange(1f, -1f, -GameManager.Instance.tranSideTop.position.y * 2f + 0.5f, 0f);
                bullet.GetComponent<BulletInkOctopus>().MoveToPosition(targetPos);
            }
            yield return new WaitForSeconds(0.3f);
        }
        _controller._animator.SetTrigger("GunBaseFinish");
        _controller.ChangeAttackState();
    }
}
