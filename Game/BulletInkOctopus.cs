/*
 * Runs an ink bullet through three animator states. While the spawn clip plays, the bullet tweens
 * to a destination for that clip's length. It then idles while UpdateMove counts its lifetime.
 * Finally it plays the destroy clip and releases itself to the pool through a delayed helper
 * action. Touching the player calls SetAffectSpecial on the ship with timeAffect.
 */
using DG.Tweening;
using UnityEngine;

public class BulletInkOctopus : UbhBullet
{
    [SerializeField] private float timeAffect;
    [SerializeField] private float timeAutoDestroy;

    public Animator animator;
    private float counter;
    private bool isStartCounting;

    public override void UpdateMove()
    {
        base.UpdateMove();
        if (isStartCounting)
        {
            counter += Time.deltaTime;
            // Counting starts only after arrival, so the lifetime is added to the spawn move. For
            // example, a 0.5 s clip and timeAutoDestroy 3 give about 3.5 s before the destroy clip
            // plays.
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
        animator.Play("inkSpawn");
        // The move lasts as long as the spawn animation.
        float time = System.Array.Find(animator.runtimeAnimatorController.animationClips, x => x.name == "inkSpawn").length;
        transform.DOMove(destination, time).OnComplete(
            () =>
            {
                animator.Play("inkIdle");
                isStartCounting = true;
            }
        );
    }

    /// <summary>
    /// The base handler is not called, so only the player effect happens here.
    /// </summary>
    public override void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Singleton<GameController>.Instance.shipController.SetAffectSpecial(timeAffect);
        }
    }

    void AutoDestroy()
    {        
        animator.Play("inkDestroy");
        Helper.StartActionNotUseCorutines(() =>
        {
            UbhSingletonMonoBehavior<UbhObjectPool>.instance.ReleaseBullet(this);        
        }, 1);        
    }
}
