/*
 * Runs one attack state of the zone 9 tank boss's body. On entry it starts a timer that switches
 * the boss to a random state after timeAction. If the boss may shoot, it fires the gun chosen in
 * the inspector. Cluster and single bullets come from the shared pool at each gun transform, are
 * bound to the boss and are added to the boss's bullet lists.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// An attack of the zone 9 tank's body: its radiating wave, cluster bullets that split where they land,
/// or single bullets that drift to random spots; the next attack is drawn after timeAction.
/// </summary>
public class TankBodyGunAction : FSMActionBoss
{
    public enum Gun { Radiate, Cluster, Single }

    public Gun gun;
    [SerializeField] private float timeAction = 3f;
    private BigbossTankZone9 _controller;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        // The cast throws if this action is put on any enemy other than BigbossTankZone9.
        _controller = (BigbossTankZone9)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        // Started before the shoot check, so the state still ends after timeAction when the boss
        // is not allowed to shoot.
        StartCoroutine(ChangeState());
        if (_controller.IsShoot())
        {
            Shoot();
        }
    }

    private void Shoot()
    {
        PoolController pool = Singleton<GameController>.Instance.poolController;
        switch (gun)
        {
            case Gun.Radiate:
                // The radiating wave is fired by the boss's body itself, not through the pool.
                _controller.bodyBoss.ShootBulletRadiate();
                break;
            case Gun.Cluster:
                foreach (Transform t in _controller.listTransformGunBulletCluster)
                {
                    // One bullet per gun transform, taken from the pool at that transform's
                    // position.
                    BulletMoveTarget bullet = pool.GetPoolBulletMoveTargetZ9(t.position, _controller.prefabBulletMoveTarget);
                    bullet.Init(_controller);
                    bullet.Setup(true);
                    // The boss keeps every cluster bullet this action spawns in its own list.
                    _controller.listBulletsMoveTarget.Add(bullet);
                }
                break;
            case Gun.Single:
                foreach (Transform t in _controller.listTransformGunBulletSingle)
                {
                    BulletMoveRandom bullet = pool.GetPoolBulletMoveRandomZ9(t.position, _controller.prefabBulletMoveRandom);
                    bullet.Init(_controller);
                    _controller.listBulletsMoveRandom.Add(bullet);
                }
                break;
        }
    }

    private IEnumerator ChangeState()
    {
        yield return new WaitForSeconds(timeAction);
        _controller.ChangeRandomState();
    }
}
