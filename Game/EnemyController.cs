using System.Collections.Generic;
using SkyForce;
using UnityEngine;

/// <summary>
/// An enemy of a wave: it flies its path and leaves the level's enemy list when it dies or,
/// having come on screen, leaves it.
/// </summary>
public class EnemyController : MonoBehaviour, IHealth
{
    public float maxHp = 10;
    public float hp;
    /// <summary>The damage the ship takes when it flies into this enemy.</summary>
    public float atk = 50;
    public bool isDie;
    private bool isGone;
    private bool isInScreen;

    public virtual void InitInfor(InfoWave infoWave)
    {
        this.infoWave = infoWave;
        hpMax = maxHp;
        isDie = false;
        isInScreen = false;
        hp = maxHp;
    }

    protected virtual void Update()
    {
        // One inside another enemy (a boss's shield) is run by its owner: on its own it would leave the
        // level as the boss flies out of the screen.
        if (transform.parent != null && transform.parent.GetComponentInParent<EnemyController>() != null) return;
        if (isDie || !Singleton<GameController>.Instance.isActionIngame) return;
        UpdateEnemy(Vector3.down);
    }

    public virtual void CheckEnemyOutScreen()
    {
        if (Helper.CheckPosInScreen(transform.position))
        {
            isInScreen = true;
        }
        else if (isInScreen)
        {
            Singleton<GameController>.Instance.RemoveEnemy(this, false);
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!isDie && other.CompareTag("Player"))
        {
            Singleton<GameController>.Instance.shipController.HP(atk);
        }
    }

    // A hit lands only on a body open to hits, as a bullet does (a boss's shut hull is not).
    public void CollisionBomb(float damage)
    {
        Collider2D body = GetComponent<Collider2D>();
        if (body != null && body.enabled) HP(damage);
    }

    // Moving, firing, damage and death.
    public float moveSpeed = 1;
    /// <summary>The chance out of 100 that a due shot is fired.</summary>
    public float shootPercent = 100;

    /// <summary>One frame in play: move, aim, fire, then leave when out of the screen.</summary>
    public virtual void UpdateEnemy(Vector3 dir)
    {
        Move(dir);
        RotationToShip();
        Shoot();
        CheckEnemyOutScreen();
    }

    protected virtual void Move(Vector3 dir)
    {
    }

    protected virtual void Shoot()
    {
    }

    public virtual void RotationToShip()
    {
    }

    /// <summary>Sets up the pools of the bullets this enemy fires.</summary>
    public virtual void PoolBullet()
    {
    }

    /// <summary>Takes a hit of atk; at 0 HP the enemy explodes and dies. One already at 0 HP (as a boss's
    /// body part is kept) takes no hits, as every boss's own HP does.</summary>
    public virtual void HP(float atk, bool _isDamagePerSecond = false, object obj = null)
    {
        if (isDie || hp <= 0) return;
        hp -= atk;
        if (hp <= 0)
        {
            FXExploision();
            Die();
            PlaySoundDestroy();
        }
    }

    /// <summary>Leaves its items, adds its score and coins (and, unless spawned by an enemy, a kill), and leaves
    /// the level, once (a boss marks itself dead first and leaves later).</summary>
    protected virtual void Die()
    {
        if (isGone) return;
        isGone = true;
        isDie = true;
        DropItem();
        Singleton<GameController>.Instance.uiController.topUIPanel.ShowScore(score);
        Singleton<GameController>.Instance.AddCoin(coin);
        if (!isSpawnByEnemy)
        {
            Singleton<GameController>.Instance.data.numEnemyDie++;
            Singleton<GameController>.Instance.uiController.uiMissionIngame.ShowMission(TypeUIMission.Kill_All_Enemy, Singleton<GameController>.Instance.data.numEnemyDie);
        }
        Singleton<GameController>.Instance.RemoveEnemy(this);
        Destroy(gameObject);
    }

    public virtual void FXExploision()
    {
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(transform.position, TypeEffectExploision.EffectE_xploision_Enemy_Sky1);
    }

    protected virtual void PlaySoundDestroy()
    {
        Singleton<SoundManager>.Instance.PlayFxSound(Helper.Sound_Enemy_Explosion);
    }

    /// <summary>The items a dead enemy leaves where it fell.</summary>
    public List<GameObject> listItem = new List<GameObject>();

    protected void DropItem()
    {
        if (!isDie) return;
        for (int i = 0; i < listItem.Count; i++)
        {
            Instantiate(listItem[i], transform.position, Quaternion.identity).SetActive(true);
        }
    }

    // The wave it came in (the crab's
    // mini crabs join it), the transform it turns (its own unless set), and the path animator a
    // boss moves on.
    [HideInInspector] public InfoWave infoWave;
    public Transform rotationEnemy;
    public SplineAnimator splineAnimator;

    /// <summary>The enemy's full HP, as the bosses name it.</summary>
    public float hpMax { get { return maxHp; } set { maxHp = value; } }
    /// <summary>What its death adds to the level's score and coins.</summary>
    public int score;
    public int coin;
    /// <summary>Spawned by another enemy: its death does not count for the kill mission.</summary>
    public bool isSpawnByEnemy;
    /// <summary>The HP bar (g_Hp, hidden until the first hit) and its fill, scaled on x by the HP left.</summary>
    public GameObject g_Hp;
    public Transform progressHp;
    public Vector3 scaleHp = Vector3.one;
    /// <summary>The beams hurting it each second, one a slot, each counted once until its slot is freed.</summary>
    public object[] listOjbDPS = new object[5];
    public bool[] isDamagePerSecond = new bool[5];
    /// <summary>With isTakeDamageDelay, a hit makes it deaf to hits for timeDelayTakeDamage seconds.</summary>
    public bool isTakeDamageDelay;
    public bool isHasTakeDamage;
    public float timeDelayTakeDamage = 0.1f;
    /// <summary>The body the ship's bullets hit.</summary>
    public Collider2D col;

    public void SetShakingCamera()
    {
        EventManager.Instance.Raise(new EventShakingCamera());
    }

    /// <summary>Whether its guns may fire now: only while the level is in play.</summary>
    public bool isCheckEnemyShoot()
    {
        return !isDie && Singleton<GameController>.Instance.isActionIngame;
    }

    private float timeDamagePerSecond;

    /// <summary>Each second the beams' slots are freed, so a beam still on it hurts it again.</summary>
    public void DamagePerSecond()
    {
        timeDamagePerSecond += Time.deltaTime;
        if (timeDamagePerSecond < 1f) return;
        timeDamagePerSecond = 0;
        for (int i = 0; i < listOjbDPS.Length; i++)
        {
            listOjbDPS[i] = null;
            isDamagePerSecond[i] = false;
        }
    }

    /// <summary>The broken look a part shows once it has fallen.</summary>
    public GameObject objBreakBattle;

    /// <summary>A fallen part shows its broken look when it has one; else a broken battleship leaves its
    /// wreck falling where it died.</summary>
    public void SetBreakBattle(bool isBreak)
    {
        if (objBreakBattle != null)
        {
            objBreakBattle.SetActive(isBreak);
        }
        else if (isBreak)
        {
            Singleton<GameController>.Instance.AddBattleBreakMove(Singleton<GameController>.Instance.poolController.SpawnBattleBreak(TypeBattleBreak.Battle_MiniBoss, transform.position, transform.eulerAngles));
        }
    }

    /// <summary>A part of this enemy has fallen; a battleship answers it.</summary>
    public virtual void UpdateListGun(PartEnemy gun)
    {
    }
}
