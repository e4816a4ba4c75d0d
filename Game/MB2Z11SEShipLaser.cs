/*
 * Runs a laser ship that breaks away from its parent and tweens to the top right. It then sweeps
 * left and right between the screen sides and fires a timed laser at random intervals. Setup must
 * supply the MiniBoss2Z11Controller first. Until then, and once that controller is dead, Move and
 * Shoot do nothing. Its HP override keeps one entry per damage-per-second source in listOjbDPS.
 * Its Die plays the explosion and shakes the camera at once, but delays the base death by one
 * second.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class MB2Z11SEShipLaser : PartEnemy
{
    private MiniBoss2Z11Controller _controller;
    [Header("===== SE Ship =====")]
    public DataExplosion _explosion;
    [SerializeField] private float speedMove;
    /// <summary>
    /// x is the offset added to the left side marker and y the offset added to the right one. The y
    /// offset also sets the entry position.
    /// </summary>
    [SerializeField] private Vector2 deltaLeftRight;
    [SerializeField] private float deltaTop;
    /// <summary>
    /// A fraction of the player ship's max HP, so the damage follows the player's HP.
    /// </summary>
    [SerializeField, Range(0f, 1f)] private float damagePercent;
    [SerializeField] private BossEnemyLaserDamage laser;
    [SerializeField] private float timeInterval;
    [SerializeField] private float timeActiveLaser;

    private Vector3 direction;
    private float counter;
    /// <summary>
    /// The value of counter when the last laser started. The gap between the two is the time since
    /// that shot.
    /// </summary>
    private float cachedTime;
    private bool isMovingLeft = true;

    public void Setup(EnemyController enemy)
    {
        _controller = (MiniBoss2Z11Controller)enemy;
    }

    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        // Detaching lets the ship move in world space apart from its former parent.
        transform.parent = null;
        transform.DOMove(new Vector3(GameManager.Instance.tranSideRight.position.x + deltaLeftRight.y, GameManager.Instance.tranSideTop.transform.position.y + deltaTop, 0), 0.5f);
        isMovingLeft = true;
        direction = Vector3.left;
        counter = 0;
        // With damagePercent 0.1 and a ship maxHp of 500, atk is 50, and the laser gets that
        // value.
        atk = damagePercent * GameController.Instance.shipController.maxHp;
        laser.Init(atk);
        _explosion.Init();
    }

    public override void UpdateEnemy(Vector3 dir)
    {
        base.UpdateEnemy(dir);
        Move(dir);
    }

    /// <summary>
    /// Left empty so the ship never turns toward the player.
    /// </summary>
    public override void RotationToShip()
    {
    }

    protected override void Move(Vector3 dir)
    {
        if (_controller != null && !_controller.isDie)
        {
            if (isMovingLeft)
            {
                // The 0.2 margin flips the direction just before the ship reaches the side offset.
                if (transform.position.x - 0.2f <= GameManager.Instance.tranSideLeft.position.x + deltaLeftRight.x)
                {
                    isMovingLeft = false;
                    direction = Vector3.right;
                }
            }
            else
            {
                if (transform.position.x + 0.2f >= GameManager.Instance.tranSideRight.position.x + deltaLeftRight.y)
                {
                    isMovingLeft = true;
                    direction = Vector3.left;
                }
            }

            // Translate moves in the ship's local space, and RotationToShip never rotates it.
            transform.Translate(direction * speedMove * Time.deltaTime);
        }
    }

    protected override void Shoot()
    {
        if (_controller != null && !_controller.isDie)
        {

            counter += Time.deltaTime;
            // The threshold is rolled again every frame between timeInterval−1 and timeInterval+1.
            // With a timeInterval of 5, a laser starts once 4 to 6 seconds have passed.
            if (counter - cachedTime >= Random.Range(timeInterval - 1, timeInterval + 1))
            {
                cachedTime = counter;
                StartCoroutine(IEAttackLaser());
            }
        }
    }

    public override void HP(float atk, bool _isDamagePerSecond = false, object obj = null)
    {
        if (hp <= 0f)
        {
            return;
        }
        // A known DPS source returns here with no damage taken. A new one takes a free slot. If no
        // slot is free, it still deals damage but is not recorded.
        if (_isDamagePerSecond)
        {
            if (obj == null)
            {
                Debug.LogError("Bug DPS roi");
                return;
            }
            for (int i = 0; i < listOjbDPS.Length; i++)
            {
                if (obj.Equals(listOjbDPS[i]))
                {
                    return;
                }
            }
            for (int i = 0; i < listOjbDPS.Length; i++)
            {
                if (isDamagePerSecond[i] == false)
                {
                    listOjbDPS[i] = obj;
                    isDamagePerSecond[i] = true;
                    break;
                }
            }
        }
        hp -= atk;
        if (g_Hp != null && g_Hp.activeSelf == false)
        {
            g_Hp.SetActive(true);
        }
        if (hp <= 0f)
        {
            FXExploision();
            Die();
            isDie = true;
            SetBreakBattle(true);
            scaleHp.x = 0f;
            PlaySoundDestroy();
            if (g_Hp != null && g_Hp.activeSelf == true)
            {
                g_Hp.SetActive(false);
            }
            SetPartActiveWhenDie(false);
        }
        else
        {
            scaleHp.x = hp / hpMax;
            // Keeps the bar at 10% or more while HP is above zero so it stays visible.
            if (scaleHp.x < 0.1f && scaleHp.x > 0f)
            {
                scaleHp.x = 0.1f;
            }
        }
        if (progressHp != null)
        {
            progressHp.localScale = scaleHp;
        }
    }

    protected override void Die()
    {
        _explosion.ActiveExplosion();
        EventManager.Instance.Raise(new EventShakingCamera());
        StartCoroutine(Helper.StartAction(() =>
        {
            // Runs one second after the explosion starts, so the effect plays before the base
            // death logic.
            base.Die();
        }, 1f));
    }

    private IEnumerator IEAttackLaser()
    {
        // Fades the beam in and stretches it to 0.6 on Y. After timeActiveLaser it fades out, and
        // on completion it collapses to zero height.
        laser.transform.Find("laser").GetComponent<SpriteRenderer>().DOFade(1, 0.2f);
        laser.transform.DOScaleY(0.6f, 0.1f);
        yield return new WaitForSeconds(timeActiveLaser);
        laser.transform.Find("laser").GetComponent<SpriteRenderer>().DOFade(0, 0.2f).OnComplete(() => { laser.transform.DOScaleY(0f, 0); });
    }
}
