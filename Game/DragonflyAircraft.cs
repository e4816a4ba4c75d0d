/*
 * Dragonfly ship controller that takes four passive skills from components on the same object,
 * fires through the shared bullet controller, and hooks those skills into shooting and incoming
 * damage. InitInfor must run before the other overrides, because it fills the skill fields and the
 * cast bullet controller they use. After that, each Shoot fires the base shot and then triggers
 * the bomb and missile skills.
 */
using UnityEngine;
using SkyForce;

public class DragonflyAircraft : ShipController
{
    private BulletController bulletController;
    private InfoPassiveSkill_ATK skill_ATKUP;
    private InfoPassiveSkill_Incendiary_ammo skill_Incendiary_ammo;
    private InfoPassiveSkill_Missile_launch skill_Missile_launch;
    private InfoPassiveSkill_Counterstrike_Bomb skill_Counterstrike_Bomb;


    public override void InitInfor()
    {
        base.InitInfor();
        skill_ATKUP = GetComponent<InfoPassiveSkill_ATK>();
        skill_Incendiary_ammo = GetComponent<InfoPassiveSkill_Incendiary_ammo>();
        skill_Missile_launch = GetComponent<InfoPassiveSkill_Missile_launch>();
        skill_Counterstrike_Bomb = GetComponent<InfoPassiveSkill_Counterstrike_Bomb>();

        skill_ATKUP.Init(this, TypeSkillPassive.ATK);
        skill_Incendiary_ammo.Init(this, TypeSkillPassive.Incendiary_mmo);
        skill_Missile_launch.Init(this, TypeSkillPassive.Missile_launch);
        skill_Counterstrike_Bomb.Init(this, TypeSkillPassive.Counterstrike_Bomb);

        // SetAoe below writes through this field, so the cast must come before the SetAoe call.
        bulletController = (BulletController)shipData.bulletController;
        SetAoe(aoe);
    }


    public override void SetAoe(int bulletNum)
    {
        bulletController.bullet.m_bulletNum = bulletNum;
    }

    public override void ActiveWing(bool isActive)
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

    public override void Shoot()
    {
        base.Shoot();
        skill_Counterstrike_Bomb.ActiveSkill();

        skill_Missile_launch.ActiveSkill();
    }

    public override void SetUpPassiveSkill(float atk, bool _isDamagePerSecond, object obj)
    {
        base.SetUpPassiveSkill(atk, _isDamagePerSecond, obj);
        skill_Counterstrike_Bomb.GetDamage(atk);
        // Every incoming value reaches the bomb counterstrike, but incendiary ammo is triggered
        // only for positive values; zero or negative ones skip it.
        if (atk > 0)
            skill_Incendiary_ammo.ActiveSkill();
    }

    /// <summary>
    /// Empty override, so the base version does not run for this ship.
    /// </summary>
    public override void SetMaxSkillPassiveModeTrial()
    {
    }

}
