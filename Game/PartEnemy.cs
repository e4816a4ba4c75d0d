using UnityEngine;

/// <summary>
/// A part of a battleship (a gun, a hand, a body): it takes its own hits, aims at the ship and fires
/// its guns when its owner runs it, and tells its owner when it falls.
/// </summary>
public class PartEnemy : EnemyController
{
    public BaseBulletController bulletController;
    public Animator animatorGun;
    public Collider2D boxCollider;
    public bool isRotation = true;
    public float timeShoot = 2;
    protected float tmpTimeShot;
    protected EnemyController battleShipEnemy;

    /// <summary>Set up by its owner: full HP, its guns ready.</summary>
    public virtual void InitPartEnemy(EnemyController enemy)
    {
        battleShipEnemy = enemy;
        InitInfor(null);
        hp = maxHp;
        tmpTimeShot = 0;
        if (rotationEnemy == null)
        {
            rotationEnemy = transform;
        }
        if (transformEnemy == null)
        {
            transformEnemy = transform;
        }
        if (bulletController != null)
        {
            bulletController.InitBullet(this, false);
        }
    }

    // A part is run by its owner, not on its own.
    protected override void Update()
    {
    }

    public override void UpdateEnemy(Vector3 dir)
    {
        if (isDie) return;
        RotationToShip();
        Shoot();
    }

    protected override void Shoot()
    {
        tmpTimeShot += Time.deltaTime;
        if (tmpTimeShot > timeShoot)
        {
            tmpTimeShot = 0;
            if (UnityEngine.Random.Range(0, 100) < shootPercent)
            {
                if (animatorGun != null)
                {
                    animatorGun.SetTrigger(Helper.gun);
                }
                bulletController.Shoot();
            }
        }
    }

    /// <summary>Turns the gun to face the ship.</summary>
    public override void RotationToShip()
    {
        if (!isRotation) return;
        Vector3 dir = Singleton<GameController>.Instance.shipController.transform.position - transform.position;
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 90;
        rotationEnemy.rotation = Quaternion.Slerp(rotationEnemy.rotation, Quaternion.AngleAxis(angle, Vector3.forward), Time.deltaTime * 5);
    }

    /// <summary>Whether the ship's bullets can hit this part.</summary>
    public virtual void ActiveBoxCollider(bool isActive)
    {
        if (boxCollider != null)
        {
            boxCollider.enabled = isActive;
        }
    }

    /// <summary>A fallen part is hidden unless asked to stay shown.</summary>
    public virtual void SetPartActiveWhenDie(bool isActive = false)
    {
        gameObject.SetActive(isActive);
    }

    protected override void Die()
    {
        if (isDie) return;
        isDie = true;
        ActiveBoxCollider(false);
        SetPartActiveWhenDie();
        BattleShip battleShip = battleShipEnemy as BattleShip;
        if (battleShip != null)
        {
            battleShip.UpdateListGun(this);
        }
    }

    // The transform that carries the part (its own
    // unless set).
    public Transform transformEnemy;
}
