/*
 * Player ship combining ordinary bullet fire with a skin-specific laser set; each LaserTR15 groups
 * beams that are shown, powered and updated together. InitInfor sets up four passive skills,
 * caches the bullet controller and leaves only the laser at index idSkin visible. Later methods
 * address that laser alone. The bulletnum value stored by SetAoe picks whether Shoot uses bullets,
 * the laser or both.
 */
using SkyForce;
using System;
using System.Collections.Generic;
using UnityEngine;

public class LaserTR15 : MonoBehaviour
{
	[SerializeField]
	private List<F3DBeam> listLazers;

	public void SetActive(bool isActive)
	{
		for (int i = 0; i < listLazers.Count; i++)
		{
			listLazers[i].gameObject.SetActive(isActive);
		}
	}

	public void SetPow(bool isPow)
	{
		for (int i = 0; i < listLazers.Count; i++)
		{
			listLazers[i].SetPow(isPow);
		}
	}

	public void UpdateLazer()
	{
		for (int i = 0; i < listLazers.Count; i++)
		{
			listLazers[i].UpdateLaser();
		}
	}
}
public class TR15Aircraff : ShipController
{
	[SerializeField]
	private List<LaserTR15> listLasers;

	private bool isPow;

	private BulletController bulletController;

	private int bulletnum;

	private InfoPassiveSkill_ATK skill_ATKUP;

	private InfoPassiveSkill_HealthUP skill_HPUP;

	private InfoPassiveSkill_Healing skill_Healing;

	private InfoPassiveSkill_Counterstrike skill_Counterstrike;

	public override void InitInfor()
	{
		base.InitInfor();
		skill_ATKUP = GetComponent<InfoPassiveSkill_ATK>();
		skill_HPUP = GetComponent<InfoPassiveSkill_HealthUP>();
		skill_Healing = GetComponent<InfoPassiveSkill_Healing>();
		skill_Counterstrike = GetComponent<InfoPassiveSkill_Counterstrike>();
		skill_ATKUP.Init(this, TypeSkillPassive.ATK);
		skill_HPUP.Init(this, TypeSkillPassive.HealthUp);
		skill_Healing.Init(this, TypeSkillPassive.Healing);
		skill_Counterstrike.Init(this, TypeSkillPassive.Counterstrike);
		timeShot = 0.15f;
		bulletController = (BulletController)shipData.bulletController;
		bulletnum = aoe;
		for (int i = 0; i < listLasers.Count; i++)
		{
			listLasers[i].gameObject.SetActive(false);
		}
		// idSkin doubles as a list index here, so it must be smaller than listLasers.Count.
		listLasers[idSkin].gameObject.SetActive(true);
	}

	public override void ActiveWing(bool isActive)
	{
		// No flag guards this method, so each true call should be matched by one false call. True
		// halves the 0.15 s interval to 0.075 s and doubles bullet speed; false reverses both.
		if (isActive)
		{
			shipData.animationShipController.PowOn();
			listLasers[idSkin].SetPow(isActive);
			timeShot /= 2f;
			bulletController.bullet.m_bulletSpeed *= 2f;
		}
		else
		{
			listLasers[idSkin].SetPow(isActive);
			timeShot *= 2f;
			bulletController.bullet.m_bulletSpeed /= 2f;
			shipData.animationShipController.PowOff();
		}
	}

	public override void Shoot()
	{
		// A bulletnum of 1 fires bullets only and hides the laser, and 2 runs the laser only. Any
		// other value, such as 3, does both.
		switch (bulletnum)
		{
		case 1:
			base.Shoot();
			listLasers[idSkin].SetActive(false);
			break;
		case 2:
			UpdateLaser();
			break;
		default:
			base.Shoot();
			UpdateLaser();
			break;
		}
		skill_Counterstrike.ActiveSkill();
	}

	private void UpdateLaser()
	{
		listLasers[idSkin].SetActive(true);
		listLasers[idSkin].UpdateLazer();
	}

	public override void MoveFinished(Action moveFinished = null)
	{
		base.MoveFinished(moveFinished);
		// Hides the laser once movement ends, since Shoot may have left it shown.
		listLasers[idSkin].SetActive(false);
	}

	public override void Die()
	{
		base.Die();
		// Hides the laser on death for the same reason, so a dead ship shows no beam.
		listLasers[idSkin].SetActive(false);
	}

	public override void SetAoe(int bulletNum)
	{
		bulletnum = bulletNum;
	}

	public override void SetMaxSkillPassiveModeTrial()
	{
		base.SetMaxSkillPassiveModeTrial();
	}

	public override void UpdateState()
	{
		base.UpdateState();
		skill_Healing.ActiveSkill();
	}

	public override void SetUpPassiveSkill(float atk, bool _isDamagePerSecond, object obj)
	{
		base.SetUpPassiveSkill(atk, _isDamagePerSecond, obj);
		skill_Counterstrike.GetDamage(atk);
	}
}
