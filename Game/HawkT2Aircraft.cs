/*
 * HawkT2 ship controller built on a multi-wave bullet controller. The default skin fires every
 * wave on each shot. Other skins fire one wave chosen by power mode and halve the interval while
 * powered. InitInfor sets up the rocket, scratch, defence and counterstrike skills and sets the
 * interval to 0.3 seconds. Shoot, UpdateState and SetUpPassiveSkill then trigger the skills on
 * firing, on each update and on each damage value.
 */
using UnityEngine;
using SkyForce;

public class HawkT2Aircraft : ShipController
{
    private MultiBulletController bulletController;

    int levelPassiveSkill;
    float tmpTimeActiveSkill;

    private float timeAutoShootRocket = 0;
    private int percentAtkBonus;
    private bool isPow;
    private int numRocket = 1;

    private float timeCoundownActiveSkill = 5f;

    private InfoPassiveSkill_Rocket skill_Rocket;
    private InfoPassiveSkill_Not_A_Scratch skill_Not_A_Scratch;
    private InfoPassiveSkill_Defence skill_Defence;
    private InfoPassiveSkill_Counterstrike_Powerup skill_Counterstrike_Powerup;

    public override void InitInfor()
    {
        base.InitInfor();
        skill_Rocket = GetComponent<InfoPassiveSkill_Rocket>();
        skill_Not_A_Scratch = GetComponent<InfoPassiveSkill_Not_A_Scratch>();
        skill_Defence = GetComponent<InfoPassiveSkill_Defence>();
        skill_Counterstrike_Powerup = GetComponent<InfoPassiveSkill_Counterstrike_Powerup>();

        skill_Rocket.Init(this, TypeSkillPassive.Rocket);
        skill_Not_A_Scratch.Init(this, TypeSkillPassive.Not_A_Scratch);
        skill_Defence.Init(this, TypeSkillPassive.Defence);
        skill_Counterstrike_Powerup.Init(this, TypeSkillPassive.Counterstrike_Powerup);


        // The controller must be a MultiBulletController, because SetAoe and SkinShoot use its
        // waves directly.
        bulletController = (MultiBulletController)shipData.bulletController;

        SetAoe(aoe);

        // Set after base.InitInfor, so this is the interval in force.
        timeShot = 0.3f;
    }

    public override void Shoot()
    {
        if (idSkin == 0)
        {
            // The default skin fires all waves and never changes its interval for power mode.
            NormalShoot();
        }
        else
        {
            SkinShoot();
        }

        skill_Rocket.ActiveSkill();
        skill_Counterstrike_Powerup.ActiveSkill();
    }

    private void NormalShoot()
    {
        tmpTimeShot += Time.deltaTime;
        if (tmpTimeShot > timeShot)
        {
            SoundShoot();
            shipData.bulletController.Shoot();
            tmpTimeShot = 0;
        }
    }

    private void SkinShoot()
    {
        tmpTimeShot += Time.deltaTime;
        if (tmpTimeShot > timeShot)
        {
            SoundShoot();
            if (parameterShip.isPow)
            {
                // Wave 1 fires in power mode and wave 0 otherwise, so skins above 0 need at least
                // two waves.
                bulletController.Shoot(1);
            }
            else
            {
                bulletController.Shoot(0);
            }
            tmpTimeShot = 0;
        }

        // The toggle runs after the fire check, so a new interval takes effect from the next call:
        // 0.3 becomes 0.15 when power starts and returns to 0.3 when it ends.
        if (parameterShip.isPow)
        {
            if (isPow == false)
            {
                isPow = true;
                timeShot = timeShot / 2;
            }
        }
        else
        {
            if (isPow == true)
            {
                isPow = false;

                timeShot = timeShot * 2;
            }
        }
    }

    public override void SetAoe(int bulletNum)
    {
        // Only the first wave's bullet count follows aoe.
        bulletController.listWave[0].m_bulletNum = bulletNum;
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

    public override void SetMaxSkillPassiveModeTrial()
    {
        base.SetMaxSkillPassiveModeTrial();
    }

    public override void UpdateState()
    {
        base.UpdateState();

        skill_Defence.ActiveSkill();
    }

    public override void SetUpPassiveSkill(float atk, bool _isDamagePerSecond, object obj)
    {
        base.SetUpPassiveSkill(atk, _isDamagePerSecond, obj);
        skill_Counterstrike_Powerup.GetDamage(atk);
        // Not_A_Scratch triggers on every value, including zero or negative ones.
        skill_Not_A_Scratch.ActiveSkill();
    }
}
