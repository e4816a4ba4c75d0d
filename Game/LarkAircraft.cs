/*
 * Lark ship controller that doubles bullet speed and halves the fire interval in power mode,
 * reduces incoming damage by the armor percentage, and plays its own power particles on skins
 * above 0. InitInfor sets up the four skill components and the bullet controller; Shoot then adds
 * power handling and skill triggers on top of the base shot. SetMaxSkillPassiveModeTrial adds an
 * attack bonus derived from the player's max level.
 */
using UnityEngine;
using SkyForce;

public class LarkAircraft : ShipController
{
    public ParticleSystem[] listFxPow;


    /// <summary>
    /// Records whether the power particle objects have been switched on once; after that they are
    /// restarted with Play instead.
    /// </summary>
    private bool isActiveFxPow;

    private float atkBonus;
    private BulletController bulletController;
    /// <summary>
    /// Local copy of the power state, so speed and interval change once per transition. For
    /// example, speed 20 and interval 0.2 become 40 and 0.1, then return to 20 and 0.2.
    /// </summary>
    private bool isPow = false;

    private InfoPassiveSkill_Fortified_Armor skill_Fortified_Armor;
    private InfoPassiveSkill_HealthUP skill_HPUP;
    private InfoPassiveSkill_Rocket skill_Rocket;
    private InfoPassiveSkill_Counterstrike_Bomb skillCounterstrike_Bomb;


    public override void InitInfor()
    {
        base.InitInfor();

        skill_Fortified_Armor = GetComponent<InfoPassiveSkill_Fortified_Armor>();
        skill_HPUP = GetComponent<InfoPassiveSkill_HealthUP>();
        skill_Rocket = GetComponent<InfoPassiveSkill_Rocket>();
        skillCounterstrike_Bomb = GetComponent<InfoPassiveSkill_Counterstrike_Bomb>();

        skill_Fortified_Armor.Init(this, TypeSkillPassive.Fortified_Armor);
        skill_HPUP.Init(this, TypeSkillPassive.HealthUp);
        skill_Rocket.Init(this, TypeSkillPassive.Rocket);
        skillCounterstrike_Bomb.Init(this, TypeSkillPassive.Counterstrike_Bomb);


        bulletController = (BulletController)shipData.bulletController;
        SetAoe(aoe);
    }

    public override void SetAoe(int bulletNum)
    {
        bulletController.bullet.m_bulletNum = bulletNum;
    }

    public override void SoundShoot()
    {
        Singleton<SoundManager>.Instance.PlayFxSound("shoot1");
    }

    public override void Shoot()
    {
        base.Shoot();
        if (parameterShip.isPow)
        {
            if (isPow == false)
            {
                isPow = true;
                bulletController.bullet.m_bulletSpeed *= 2;
                timeShot = timeShot / 2;
            }
        }
        else
        {
            if (isPow == true)
            {
                isPow = false;
                bulletController.bullet.m_bulletSpeed = bulletController.bullet.m_bulletSpeed / 2;
                timeShot = timeShot * 2;
            }
        }
        skill_Rocket.ActiveSkill();
        skillCounterstrike_Bomb.ActiveSkill();
    }


    public override void SetMaxSkillPassiveModeTrial()
    {
        base.SetMaxSkillPassiveModeTrial();

        // The previous bonus is removed first, so repeated calls replace it instead of stacking.
        Damage -= atkBonus;
        DamageBonus -= atkBonus;

        // Integer division: maxLevel 7 gives level 3, so atkBonus = indexStart + 2 × indexBonus.
        // With maxLevel 0 or 1 the level is 0 and atkBonus keeps its earlier value, which is 0
        // before any bonus is set.
        int level = Singleton<GameManager>.Instance.dataLevelPlayer.listPlayerData[id].maxLevel / 2;
        if (level > 0)
        {
            atkBonus = Singleton<GameManager>.Instance.GetInfoPassiveSkill(TypeSkillPassive.ATK).indexStart + (level - 1) * Singleton<GameManager>.Instance.GetInfoPassiveSkill(TypeSkillPassive.ATK).indexBonus;
        }
        Damage += atkBonus;
        DamageBonus += atkBonus;
    }

    public override void ActiveWing(bool isActive)
    {
        if (idSkin > 0)
        {
            ActiveFxPow(isActive);
            if (isActive)
            {
                shipData.animationShipController.PowOn();
            }
            else
            {
                shipData.animationShipController.PowOff();
            }
        }
        else
        {
            base.ActiveWing(isActive);
        }
    }

    private void ActiveFxPow(bool isActive)
    {
        if (isActive)
        {
            if (isActiveFxPow)
            {
                for (int i = 0; i < listFxPow.Length; i++)
                {
                    listFxPow[i].Play();
                }
            }
            else
            {
                isActiveFxPow = true;

                for (int i = 0; i < listFxPow.Length; i++)
                {
                    listFxPow[i].gameObject.SetActive(true);
                }
            }
        }
        else
        {

            for (int i = 0; i < listFxPow.Length; i++)
            {
                // Stopping leaves the objects active, so the next activation only needs Play.
                listFxPow[i].Stop();
            }
        }
    }


    public override void HP(float atk, bool _isDamagePerSecond = false, object obj = null)
    {
        if (skill_Fortified_Armor.info > 0 && atk > 0)
        {
            // Info is a percentage reduction: info 25 turns 100 into 75, and values of zero or
            // below pass through unchanged.
            atk = atk * (1f - skill_Fortified_Armor.info / 100f);
        }
        base.HP(atk, _isDamagePerSecond, obj);
    }

    public override void SetUpPassiveSkill(float atk, bool _isDamagePerSecond, object obj)
    {
        base.SetUpPassiveSkill(atk, _isDamagePerSecond, obj);
        // Every value goes to the counterstrike bomb, with no sign check.
        skillCounterstrike_Bomb.GetDamage(atk);
    }
}
