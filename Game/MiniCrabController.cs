/*
 * Runs a self-destructing enemy: InitMove tweens it to a start point, then each Move call chases
 * the player ship until timeAutoExplosion runs out, when Explosion deals area damage to the ship
 * and any support player and kills it. Setup must be called first to set the damage. State changes
 * come from the tween and the timer, and Move acts on the state only while isAlive is true.
 */
using DG.Tweening;
using UnityEngine;

public class MiniCrabController : EnemyMoveStraight
{
    /// <summary>
    /// InitMove is left when the tween completes, FollowPlayer when the timer fires; Explosion runs
    /// once because it clears isAlive.
    /// </summary>
    private enum EStateMiniCrab
    {
        InitMove,
        FollowPlayer,
        Explosion
    }
    private EStateMiniCrab currentState;

    [Header("===== MiniCrab Inspector =====")]
    [SerializeField] private Animator animator;
    [SerializeField] private float speedMove;
    [SerializeField] private float speedRotateToPlayer;
    [SerializeField] private float timeAutoExplosion;
    private float damage;

    private Vector3 tmpDirection;

    #region UPDATE

    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
    }

    public override void UpdateEnemy(Vector3 dir)
    {
        base.UpdateEnemy(dir);
    }

    /// <summary>
    /// Cleared by Explosion so it runs only once; set again when the fly-in ends.
    /// </summary>
    bool isAlive = true;
    protected override void Move(Vector3 dir)
    {
        base.Move(dir);
        if (isAlive)
        {
            switch (currentState)
            {
                case EStateMiniCrab.FollowPlayer:
                    FollowTarget(Singleton<GameController>.Instance.shipController.transform.position);
                    break;
                case EStateMiniCrab.Explosion:
                    Explosion();
                    break; 
            }
        }
    }

    public void Setup(float damage)
    {
        this.damage = damage;
    }
    public void InitMove(Vector3 initStartPosision)
    {
        currentState = EStateMiniCrab.InitMove;

        // The fly-in runs at half speed: 4 units at speedMove 2 takes 4 / (2 × 0.5) = 4 s.
        float timeMove = (Vector2.Distance(initStartPosision, this.transform.position) / (speedMove * .5f));
        transform.DOMove(initStartPosision, timeMove).OnUpdate(() =>
        {
            // Keeps the crab on the z = 0 plane while the tween runs.
            this.transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        }).OnComplete(() =>
        {
            transform.DOKill();
            currentState = EStateMiniCrab.FollowPlayer;
            isAlive = true;

            // The self-destruct countdown starts only after the fly-in ends, so timeAutoExplosion
            // counts chase time only. It runs on the crab, so it ends with the crab's life.
            StartCoroutine(Helper.StartAction(() =>
            {
                currentState = EStateMiniCrab.Explosion;
            }, timeAutoExplosion));
        });
    }

    private void Explosion()
    {
        isAlive = false;
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(transform.position, SkyForce.TypeEffectExploision.EffectE_xploision_Enemy_Sky3);
        EventManager.Instance.Raise(new EventShakingCamera());

        // The ship and the support player are each damaged only if within radiusCollisionEnemyL of
        // the crab at the moment it blows up; the support check is skipped when there is none.
        float radiusDamage = Singleton<GameManager>.Instance.enemyConfig.radiusCollisionEnemyL;
        float distance = Vector3.Distance(transform.position, Singleton<GameController>.Instance.shipController.transform.position);
        
        if(distance <= radiusDamage)
        {
			Singleton<GameController>.Instance.shipController.HP(damage);
        }

        if (Singleton<GameController>.Instance.playerSupport != null)
        {
            float dist = Vector3.Distance(transform.position, Singleton<GameController>.Instance.playerSupport.transform.position);

            if (dist <= radiusDamage)
            {
                Singleton<GameController>.Instance.playerSupport.HP(damage);
            }
        }

        // Resets the visual rotation before Die.
        rotationEnemy.rotation = Quaternion.Euler(0f, 0f, 0f);
        Die();
    }

    /// <summary>
    /// Moves speedMove units per second toward the target while the rotation child eases toward it:
    /// the angle is atan2 of the offset plus 90°, and Lerp covers speedRotateToPlayer × deltaTime
    /// of the remaining turn each frame. A target exactly at the origin gives angle 0.
    /// </summary>
    private void FollowTarget(Vector3 target)
    {
        tmpDirection = (target - transform.position).normalized;
        transform.Translate(tmpDirection * speedMove * Time.deltaTime);

        float _angelRotateFollowTarget = (target == Vector3.zero) ? 0f : Mathf.Atan2(target.y - transform.position.y, target.x - transform.position.x) * Mathf.Rad2Deg + 90;

        rotationEnemy.rotation = Quaternion.Lerp(rotationEnemy.rotation, Quaternion.Euler(0f, 0f, _angelRotateFollowTarget), speedRotateToPlayer * Time.deltaTime);
    }
    #endregion
}
