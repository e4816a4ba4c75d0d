using UnityEngine;

/// <summary>
/// The player's ship in a level: its HP, its move within the screen and its side units. Each
/// ship's firing is its own subclass's.
/// </summary>
public class ShipController : MonoBehaviour
{
    public float maxHp = 100;
    public float currentHp;
    public ShipData shipData;
    public AEController aeLeftController;
    public AEController aeRightController;
    public SEController seController;

    public bool isDie;

    /// <summary>Back in play with the given part of its HP.</summary>
    public void Reset(float percent)
    {
        currentHp = maxHp * percent;
        isDie = false;
        gameObject.SetActive(true);
    }

    /// <summary>Moves by the finger's move, kept inside the screen's sides.</summary>
    public void Move(Vector3 direction)
    {
        GameManager gameManager = Singleton<GameManager>.Instance;
        Vector3 pos = transform.position + (Time.time < timeAffectSpecialEnd ? direction * speedAffectSpecial : direction);
        pos.x = Mathf.Clamp(pos.x, gameManager.tranSideLeft.position.x, gameManager.tranSideRight.position.x);
        pos.y = Mathf.Clamp(pos.y, gameManager.tranSideBottom.position.y, gameManager.tranSideTop.position.y);
        pos.z = 0;
        transform.position = pos;
    }

    /// <summary>A volley each timeShot seconds.</summary>
    public virtual void Shoot()
    {
        tmpTimeShot += Time.deltaTime;
        if (tmpTimeShot > timeShot)
        {
            SoundShoot();
            shipData.bulletController.Shoot();
            tmpTimeShot = 0;
        }
    }

    /// <summary>Eases toward the start point by step of the distance each call.</summary>
    public void PrepareStartGame(Vector3 positionStart, float step)
    {
        transform.position = Vector3.Lerp(transform.position, positionStart, step);
    }

    /// <summary>Hits lower HP unless the revive shield is up or the ship is unhurt; the passives answer a hit it lives through; at 0 the ship goes down.</summary>
    public virtual void HP(float damage, bool _isDamagePerSecond = false, object obj = null)
    {
        if (isDie || shipData.isShieldRivive || parameterShip.isImperishable) return;
        currentHp -= damage;
        if (currentHp > 0) SetUpPassiveSkill(damage, _isDamagePerSecond, obj);
        EventManager.Instance.Raise(new EventUpdateHp(Mathf.Max(currentHp, 0) / maxHp));
        if (currentHp <= 0)
        {
            Die();
        }
    }

    // The ship's skin; 0 is the plain ship, above 0 an owned skin
    public int idSkin;

    // Its gun, damage, power-up and passive skills
    public ParameterShip parameterShip = new ParameterShip();
    /// <summary>Its index in the ship data (TypeAircraft).</summary>
    public int id;
    /// <summary>The bullets of a volley.</summary>
    public int aoe = 1;
    /// <summary>Seconds between volleys.</summary>
    public float timeShot = 0.3f;
    protected float tmpTimeShot;
    /// <summary>What each of its bullets takes off an enemy.</summary>
    public float Damage = 5;
    public float DamageBonus;
    public float dameSkillPassive;

    private void Start()
    {
        InitInfor();
    }

    private void Update()
    {
        if (!isDie) UpdateState();
    }

    /// <summary>Each frame in play: the passives that run on their own timers.</summary>
    public virtual void UpdateState()
    {
    }

    /// <summary>Sets the gun up for this ship; each ship then finds its passives.</summary>
    public virtual void InitInfor()
    {
        shipData.bulletController.InitBullet(this);
    }

    public virtual void SetAoe(int bulletNum)
    {
        aoe = bulletNum;
    }

    public virtual void SoundShoot()
    {
        Singleton<SoundManager>.Instance.PlayFxSound("shoot");
    }

    /// <summary>A trial ship flies with its passives at full level.</summary>
    public virtual void SetMaxSkillPassiveModeTrial()
    {
    }

    /// <summary>Called on each hit the ship lives through: the ship's passives answer it.</summary>
    public virtual void SetUpPassiveSkill(float atk, bool _isDamagePerSecond, object obj)
    {
    }

    /// <summary>Shows the powered-up wings.</summary>
    public virtual void ActiveWing(bool isActive)
    {
        if (isActive)
        {
            shipData.animationShipController.PowOn();
        }
        else
        {
            shipData.animationShipController.PowOff();
        }
    }

    /// <summary>The ship goes down and the level hears of it.</summary>
    public virtual void Die()
    {
        isDie = true;
        gameObject.SetActive(false);
        Singleton<GameController>.Instance.ShipDie();
    }

    /// <summary>The end of a move of the ship; moveFinished is called then.</summary>
    public virtual void MoveFinished(System.Action moveFinished = null)
    {
        if (moveFinished != null) moveFinished();
    }

    /// <summary>Called when the ship brings an enemy down.</summary>
    public virtual void ActionSkillEnemy()
    {
    }

    public void UpdateUIHp()
    {
        EventManager.Instance.Raise(new EventUpdateHp(Mathf.Max(currentHp, 0) / maxHp));
    }

    // The ink the ship flies through slows its moves for a while.
    public float speedAffectSpecial = 0.5f;
    private float timeAffectSpecialEnd;

    public void SetAffectSpecial(float time)
    {
        timeAffectSpecialEnd = Time.time + time;
    }
}
