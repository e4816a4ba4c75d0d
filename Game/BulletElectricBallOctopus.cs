/*
 * Moves an enemy bullet to a point over one second with a DOTween move, then waits
 * timeAutoExplosion seconds before it explodes. The explosion spawns a rocket explosion effect,
 * returns the bullet to the UbhObjectPool and raises a camera-shake event. OnDisable cancels both
 * the tween and any pending coroutine, so a pooled instance starts clean.
 */
using DG.Tweening;
using SkyForce;
using System.Collections;
using UnityEngine;

public class BulletElectricBallOctopus : EnemyBullet
{
    [SerializeField] public float timeAutoExplosion;
    private Coroutine coroutineExplosion;

    protected override void OnDisable()
    {
        // Stops the move too, so a pooled bullet reused within the second is not carried on.
        transform.DOKill();
        if (coroutineExplosion != null)
        {
            StopCoroutine(coroutineExplosion);
        }
        coroutineExplosion = null;
    }

    public void MoveToPosition(Vector3 destination)
    {
        isEnemyBullet = true;
        SetDamage(percentDamageOfPlayer);
        // The timer starts only on arrival. Any earlier timer is stopped first, so a repeated call
        // cannot explode twice. The active check matters because Unity will not start a coroutine
        // on an inactive object.
        transform.DOMove(destination, 1f).OnComplete(() =>
         {
             if (coroutineExplosion != null)
             {
                 StopCoroutine(coroutineExplosion);
             }
             if (gameObject.activeInHierarchy)
             {
                 coroutineExplosion = StartCoroutine(IEExplosion());
             }
         });
    }

    public override void ShowExploision()
    {
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(transform.position, TypeEffectExploision.EffectE_xploision_Rocket);
        UbhSingletonMonoBehavior<UbhObjectPool>.instance.ReleaseBullet(this);
        EventManager.Instance.Raise(new EventShakingCamera());
    }

    private IEnumerator IEExplosion()
    {
        yield return new WaitForSeconds(timeAutoExplosion);
        if (gameObject.activeInHierarchy == true)
        {
            ShowExploision();
        }
    }
}
