/*
 * H370 ship controller that switches bullet prefab, bullet speed and fire interval between a
 * normal and a power setup, both set in the inspector, and picks prefabs by skin index. InitInfor
 * sets up four passive skills and the bullet controller, then applies the normal interval and
 * prefab. ActiveWing then moves between the two setups. UpdateState, ActionSkillEnemy and
 * SetUpPassiveSkill pass per-update ticks, enemy-skill actions and damage values on to the skills.
 * A helper also searches for the nearest on-screen enemy.
 */
using UnityEngine;
using SkyForce;

public class H370Aircraff : ShipController
{
    private BulletController bulletController;
    /// <summary>
    /// Indexed by idSkin, so this array and bulletPow_Prefab need an entry for every skin that can
    /// be equipped.
    /// </summary>
    public GameObject[] bulletNormal_Prefab;
    public GameObject[] bulletPow_Prefab;

    [Header("Normal Config")]
    [SerializeField]
    private float timeShootNormal = 0.1f;
    [SerializeField]
    private float speedBulletNormal = 20;


    [Header("Pow Config")]
    [SerializeField]
    private float timeShootPow = 0.1f;
    [SerializeField]
    private float speedBulletPow = 20;

    private InfoPassiveSkill_ATK skill_ATKUP;
    private InfoPassiveSkill_Multikill skill_Multikill;
    private InfoPassiveSkill_RocketStraight skill_RocketStraight;
    private InfoPassiveSkill_Counterstrike_Invincible_DestroyEnemy skill_Counterstrike_Invincible_DestroyEnemy;


    public override void InitInfor()
    {
        base.InitInfor();
        skill_ATKUP = GetComponent<InfoPassiveSkill_ATK>();
        skill_Multikill = GetComponent<InfoPassiveSkill_Multikill>();
        skill_RocketStraight = GetComponent<InfoPassiveSkill_RocketStraight>();
        skill_Counterstrike_Invincible_DestroyEnemy = GetComponent<InfoPassiveSkill_Counterstrike_Invincible_DestroyEnemy>();

        skill_ATKUP.Init(this, TypeSkillPassive.ATK);
        skill_Multikill.Init(this, TypeSkillPassive.Multikill);
        skill_RocketStraight.Init(this, TypeSkillPassive.RocketStraight);
        skill_Counterstrike_Invincible_DestroyEnemy.Init(this, TypeSkillPassive.Counterstrike_Invincible_DestroyEnemy);

        // Starts with the normal interval; the normal bullet speed is applied only when
        // ActiveWing(false) runs.
        timeShot = timeShootNormal;
        bulletController = (BulletController)shipData.bulletController;
        SetAoe(aoe);
        bulletController.bullet.m_bulletPrefab = bulletNormal_Prefab[idSkin];
    }


    public override void SetAoe(int bulletNum)
    {
        base.SetAoe(bulletNum);
        // Runs after the base SetAoe, so this is the bullet count the bullet keeps.
        bulletController.bullet.m_bulletNum = bulletNum;
    }

    /// <summary>
    /// Each branch sets speed, prefab and interval together, so the three never mix normal and
    /// power values.
    /// </summary>
    public override void ActiveWing(bool isActive)
    {
        if (isActive)
        {
            shipData.animationShipController.PowOn();
            bulletController.bullet.m_bulletSpeed = speedBulletPow;
            bulletController.bullet.m_bulletPrefab = bulletPow_Prefab[idSkin];

            timeShot = timeShootPow;
        }
        else
        {
            shipData.animationShipController.PowOff();
            bulletController.bullet.m_bulletSpeed = speedBulletNormal;
            bulletController.bullet.m_bulletPrefab = bulletNormal_Prefab[idSkin];
            timeShot = timeShootNormal;
        }
    }

    public override void Shoot()
    {
        base.Shoot();
        skill_RocketStraight.ActiveSkill();
    }


    /// <summary>
    /// Returns the closest enemy that is active, alive, on the EnemySky or EnemyWater layer and on
    /// screen. Returns null when the list is null or empty or no enemy qualifies.
    /// </summary>
    private GameObject FindEnemyNearest()
    {
        if (Singleton<GameController>.Instance.listEnemy == null || Singleton<GameController>.Instance.listEnemy.Count <= 0)
            return null;

        GameObject enemy = null;

        int countItem = Singleton<GameController>.Instance.listEnemy.Count;

        float min = 0;

        // The first qualifying enemy sets min, so no starting distance is needed.
        bool isFirst = true;

        Vector3 myPos = transform.position;
        for (int i = 0; i < countItem; i++)
        {
            if (Singleton<GameController>.Instance.listEnemy[i].gameObject.activeInHierarchy)
            {
                if (Singleton<GameController>.Instance.listEnemy[i].isDie == false)
                {
                    if (Singleton<GameController>.Instance.listEnemy[i].gameObject.layer == LayerMask.NameToLayer("EnemySky") || Singleton<GameController>.Instance.listEnemy[i].gameObject.layer == LayerMask.NameToLayer("EnemyWater"))
                    {
                        if (Helper.CheckPosInScreen(Singleton<GameController>.Instance.listEnemy[i].gameObject.transform.position) == false)
                            continue;

                        if (isFirst)
                        {
                            isFirst = false;

                            // Vector2.Distance drops z, so depth is ignored: enemies at (3,4,0)
                            // and (3,4,9) both measure 5 from the origin.
                            min = Vector2.Distance(Singleton<GameController>.Instance.listEnemy[i].gameObject.transform.position, myPos);

                            enemy = Singleton<GameController>.Instance.listEnemy[i].gameObject;
                        }
                        else
                        {
                            float distance = Vector2.Distance(Singleton<GameController>.Instance.listEnemy[i].gameObject.transform.position, myPos);
                            // Strict comparison keeps the earlier enemy when two are the same
                            // distance away.
                            if (distance < min)
                            {
                                min = distance;
                                enemy = Singleton<GameController>.Instance.listEnemy[i].gameObject;
                            }
                        }
                    }

                }
            }
        }
        return enemy;
    }

    public override void SetMaxSkillPassiveModeTrial()
    {
    }


    /// <summary>
    /// Each update ticks the Multikill timer and the invincibility counterstrike after the base
    /// state update.
    /// </summary>
    public override void UpdateState()
    {
        base.UpdateState();
        skill_Multikill.UpdateTime();
        skill_Counterstrike_Invincible_DestroyEnemy.UpdateSkill();
    }

    public override void ActionSkillEnemy()
    {
        base.ActionSkillEnemy();
        skill_Multikill.ActiveSkill();
    }


    public override void SetUpPassiveSkill(float atk, bool _isDamagePerSecond, object obj)
    {
        base.SetUpPassiveSkill(atk, _isDamagePerSecond, obj);
        skill_Counterstrike_Invincible_DestroyEnemy.GetDamage(atk);
    }
}
