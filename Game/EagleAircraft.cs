/*
 * Eagle ship controller with its own fire timer that triples the fire rate while power mode is on,
 * a percentage damage reduction from the armor skill, and a power effect that depends on the skin.
 * InitInfor fills the skill fields and the bullet controller. Shoot is then called repeatedly: it
 * adds up frame time, fires when the interval passes, and triggers the rocket and invincibility
 * skills.
 */
using UnityEngine;
using SkyForce;

public class EagleAircraft : ShipController
{
    private float timeAutoShootRocket = 0;
    private int percentAtkBonus;
    private BulletController bulletController;
    /// <summary>
    /// Local copy of the power state, compared against parameterShip.isPow so the interval is
    /// rescaled once per transition rather than on every call.
    /// </summary>
    private bool isPow;


    [SerializeField] private GameObject objFx;

    private InfoPassiveSkill_Rocket skill_Rocket;
    private InfoPassiveSkill_Tough skill_Tough;
    private InfoPassiveSkill_Fortified_Armor skill_Fortified_Armor;
    private InfoPassiveSkill_Counterstrike_Invincible_HP skill_Counterstrike_Invincible_HP;


    public override void InitInfor()
    {
        base.InitInfor();
        skill_Rocket = GetComponent<InfoPassiveSkill_Rocket>();
        skill_Tough = GetComponent<InfoPassiveSkill_Tough>();
        skill_Fortified_Armor = GetComponent<InfoPassiveSkill_Fortified_Armor>();
        skill_Counterstrike_Invincible_HP = GetComponent<InfoPassiveSkill_Counterstrike_Invincible_HP>();

        skill_Rocket.Init(this, TypeSkillPassive.Rocket);
        skill_Tough.Init(this, TypeSkillPassive.Tough);
        skill_Fortified_Armor.Init(this, TypeSkillPassive.Fortified_Armor);
        skill_Counterstrike_Invincible_HP.Init(this, TypeSkillPassive.Counterstrike_Invincible_HP);

        bulletController = (BulletController)shipData.bulletController;
        SetAoe(aoe);
        shipData = GetComponent<ShipData>();

        isPow = false;
        // The effect object is shown only for skin 0.
        objFx.SetActive(idSkin == 0 ? true : false);
    }

    public override void SetAoe(int bulletNum)
    {
        bulletController.bullet.m_bulletNum = bulletNum;
    }

    public override void Shoot()
    {

        if (parameterShip.isPow)
        {
            if (isPow == false)
            {
                isPow = true;
                // Example: an interval of 0.3 becomes 0.1 on entering power mode and goes back to
                // 0.3 on leaving it.
                timeShot = timeShot / 3;
            }
        }
        else
        {
            if (isPow == true)
            {
                isPow = false;

                timeShot = timeShot * 3;
            }
        }
        // Time builds up across calls and resets to 0 after each shot, so at most one shot fires
        // per call even when a frame is longer than the interval.
        tmpTimeShot += Time.deltaTime;
        if (tmpTimeShot > timeShot)
        {
            SoundShoot();
            shipData.bulletController.Shoot();
            tmpTimeShot = 0;
        }
        skill_Rocket.ActiveSkill();
        skill_Counterstrike_Invincible_HP.ActiveSkill();
    }

    public override void SetMaxSkillPassiveModeTrial()
    {
        base.SetMaxSkillPassiveModeTrial();
    }

    public override void HP(float atk, bool _isDamagePerSecond = false, object obj = null)
    {
        if (skill_Fortified_Armor.info > 0 && atk > 0)
        {
            // Armor info is a percentage: with info 20, an incoming 100 becomes 100 × 0.8 = 80.
            // Values of zero or below pass through unchanged.
            atk = atk * (1f - skill_Fortified_Armor.info / 100f);
        }
        base.HP(atk, _isDamagePerSecond, obj);
    }

    public override void SetUpPassiveSkill(float atk, bool _isDamagePerSecond, object obj)
    {
        base.SetUpPassiveSkill(atk, _isDamagePerSecond, obj);
        skill_Counterstrike_Invincible_HP.GetDamage(atk);
        // Tough triggers only on positive values, while the counterstrike skill above receives
        // every value.
        if (atk > 0)
            skill_Tough.ActiveSkill();
    }


    public override void ActiveWing(bool isActive)
    {
        // Skins above 0 use the animation power toggle; skin 0 falls back to the base behaviour.
        if (idSkin > 0)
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
        else
        {
            base.ActiveWing(isActive);
        }
    }
}
