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
    private bool isInScreen;

    public virtual void InitInfor(InfoWave infoWave)
    {
        this.infoWave = infoWave;
        isDie = false;
        isInScreen = false;
    }

    protected virtual void Update()
    {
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

    public void CollisionBomb(float damage)
    {
        HP(damage);
    }

    // Job 12 (enemies): moving, firing, damage and death.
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

    /// <summary>Takes a hit of atk; at 0 HP the enemy explodes and dies.</summary>
    public virtual void HP(float atk, bool _isDamagePerSecond = false, object obj = null)
    {
        if (isDie) return;
        hp -= atk;
        if (hp <= 0)
        {
            FXExploision();
            Die();
            PlaySoundDestroy();
        }
    }

    /// <summary>Leaves its items and the level.</summary>
    protected virtual void Die()
    {
        if (isDie) return;
        isDie = true;
        DropItem();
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

    // Jobs 13 and 14 (the Octopus and the Crab): the wave it came with (the crab's mini crabs join
    // it), and the transform it turns (its own unless set).
    public InfoWave infoWave;
    public Transform rotationEnemy;
}
