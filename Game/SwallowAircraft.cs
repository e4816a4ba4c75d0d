/*
 * Player ship that fires two bullet waves from a MultiBulletController on separate timers and runs
 * four passive skills. InitInfor must run first: it fetches and initialises the skill components
 * and caches the bullet controller that SetAoe, Shoot and the fire helpers read. Shoot is meant to
 * run every frame, since both timers add Time.deltaTime. It also follows the shared pow flag,
 * doubling bullet speed and halving the base fire interval while that flag is set.
 */
using DG.Tweening;
using SkyForce;
using System.Collections.Generic;
using UnityEngine;

public class SwallowAircraft : ShipController
{
	public GameObject recoveryhp_Fx;

	public ParticleSystem[] listFxPow;

	private bool isActiveFxPow;

	public List<Transform> listPosShot;

	private float timeShotSpecial = 1f;

	private float hpBonus;

	private MultiBulletController multiBulletController;

	private float tmpTimeShotSpecial;

	private bool isPow;

	private InfoPassiveSkill_HealthUP skill_HPUP;

	private InfoPassiveSkill_Defence skill_Defence;

	private InfoPassiveSkill_Healing skillHealing;

	private InfoPassiveSkill_Counterstrike_Invincible_Laser skill_Counterstrike_Invincible_Laser;

	public override void InitInfor()
	{
		base.InitInfor();
		skill_HPUP = GetComponent<InfoPassiveSkill_HealthUP>();
		skill_Defence = GetComponent<InfoPassiveSkill_Defence>();
		skillHealing = GetComponent<InfoPassiveSkill_Healing>();
		skill_Counterstrike_Invincible_Laser = GetComponent<InfoPassiveSkill_Counterstrike_Invincible_Laser>();
		skill_HPUP.Init(this, TypeSkillPassive.HealthUp);
		skill_Defence.Init(this, TypeSkillPassive.Defence);
		skillHealing.Init(this, TypeSkillPassive.Healing);
		skill_Counterstrike_Invincible_Laser.Init(this, TypeSkillPassive.Counterstrike_Invincible_Laser);
		// Cached before the SetAoe call below, which loops over this controller's waves.
		multiBulletController = (MultiBulletController)shipData.bulletController;
		SetAoe(aoe);
		// Base fire interval; while pow is active it becomes 0.1 s.
		timeShot = 0.2f;
	}

	public override void UpdateState()
	{
		base.UpdateState();
		skill_Defence.ActiveSkill();
		skill_Counterstrike_Invincible_Laser.ActiveSkill();
		skillHealing.ActiveSkill();
	}

	public override void SetAoe(int bulletNum)
	{
		for (int i = 0; i < multiBulletController.listWave.Count; i++)
		{
			multiBulletController.listWave[i].m_bulletNum = bulletNum;
		}
	}

	public override void Shoot()
	{
		if (parameterShip.isPow)
		{
			// The local isPow flag makes the boost apply once per pow period, and the else branch
			// undoes it exactly once, so speed and interval return to their base values.
			if (!isPow)
			{
				isPow = true;
				for (int i = 0; i < multiBulletController.listWave.Count; i++)
				{
					multiBulletController.listWave[i].m_bulletSpeed *= 2f;
				}
				timeShot /= 2f;
			}
		}
		else if (isPow)
		{
			isPow = false;
			for (int j = 0; j < multiBulletController.listWave.Count; j++)
			{
				multiBulletController.listWave[j].m_bulletSpeed /= 2f;
			}
			timeShot *= 2f;
		}
		ShootBase();
		ShootSpecial();
	}

	private void ShootBase()
	{
		tmpTimeShot += Time.deltaTime;
		// Fires on the first frame on which the accumulated time exceeds the interval; resetting
		// to zero discards any overshoot.
		if (tmpTimeShot > timeShot)
		{
			Singleton<SoundManager>.Instance.PlayFxSound("shoot");
			// Wave 0 is the regular shot and wave 1 the special one fired by ShootSpecial, so
			// listWave needs at least two entries.
			multiBulletController.listWave[0].Shot();
			tmpTimeShot = 0f;
		}
	}

	private void ShootSpecial()
	{
		tmpTimeShotSpecial += Time.deltaTime;
		// The special wave keeps its fixed 1 s interval, because pow changes only timeShot.
		if (tmpTimeShotSpecial > timeShotSpecial)
		{
			Singleton<SoundManager>.Instance.PlayFxSound("shoot");
			multiBulletController.listWave[1].Shot();
			tmpTimeShotSpecial = 0f;
		}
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
			// The first activation only switches the effect objects on. Later activations replay
			// them, because deactivation stops the particle systems rather than hiding them.
			if (isActiveFxPow)
			{
				for (int i = 0; i < listFxPow.Length; i++)
				{
					listFxPow[i].Play();
				}
				return;
			}
			isActiveFxPow = true;
			for (int j = 0; j < listFxPow.Length; j++)
			{
				listFxPow[j].gameObject.SetActive(true);
			}
		}
		else
		{
			for (int k = 0; k < listFxPow.Length; k++)
			{
				listFxPow[k].Stop();
			}
		}
	}

	public override void SetUpPassiveSkill(float atk, bool _isDamagePerSecond, object obj)
	{
		base.SetUpPassiveSkill(atk, _isDamagePerSecond, obj);
		skill_Counterstrike_Invincible_Laser.GetDamage(atk);
	}
}
