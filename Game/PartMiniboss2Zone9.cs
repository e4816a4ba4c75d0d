/*
 * One half of the split zone-9 miniboss. It keeps the base controller's behaviour but hides its
 * shield and reports its death to the parent given in Init. It draws attack states from a bag, so
 * states 1, 3 and 4 each run once before any repeats. Its HP override handles per-source
 * damage-over-time, an optional hit cooldown and the health bar before calling Die.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SkyForce;
using UnityEngine;

public class PartMiniboss2Zone9 : Miniboss2Zone9Controller
{
	public bool isPartLeft;

	private Miniboss2Zone9Controller parent;

	/// <summary>
	/// Full set of state ids that the bag is refilled from.
	/// </summary>
	private List<int> listState = new List<int>(new int[] { 1, 3, 4 });

	/// <summary>
	/// Starts full; ChangState draws from it without replacement.
	/// </summary>
	private List<int> listTmpState = new List<int>(new int[] { 1, 3, 4 });

	public override void InitInfor(InfoWave infoWave)
	{
		base.InitInfor(infoWave);
		// Parts never show the shield that the base setup uses.
		this.shieldBoss.gameObject.SetActive(false);
	}

	/// <summary>
	/// Must run before the part can die, since Die calls CheckDiePart on this parent.
	/// </summary>
	public void Init(Miniboss2Zone9Controller _parent)
	{
		this.parent = _parent;
	}

	protected override void Die()
	{
		this.isDie = true;
		this.animator.SetTrigger("die");
		// State 7 is entered, and isStopChangeState then makes ChangState ignore further requests.
		this.fsmController.ChangeToStateId(7);
		this.isStopChangeState = true;
		Singleton<GameController>.Instance.uiController.topUIPanel.ShowScore(this.score);
		Singleton<GameController>.Instance.AddCoin(this.coin);
		this.PlaySoundDestroy();
		// Enemies spawned by other enemies don't count toward the kill-all mission.
		if (!this.isSpawnByEnemy)
		{
			Singleton<GameController>.Instance.data.numEnemyDie++;
			Singleton<GameController>.Instance.uiController.uiMissionIngame.ShowMission(TypeUIMission.Kill_All_Enemy, Singleton<GameController>.Instance.data.numEnemyDie);
		}
		// Removal waits 1.5 s in Disable, while the parent is told at once.
		base.StartCoroutine(this.Disable());
		this.parent.CheckDiePart();
		this.ActiveLaze(false);
		EventManager.Instance.Raise(new EventShakingCamera());
	}

	private IEnumerator Disable()
	{
		yield return new WaitForSeconds(1.5f);
		Singleton<GameController>.Instance.RemoveEnemy(this, true);
		yield break;
	}

	public override void FXExploision()
	{
		Singleton<GameController>.Instance.poolController.SpawnFXExloision(base.transform.position, TypeEffectExploision.EffectE_xploision_Enemy_Sky3);
	}

	public override void ChangState(int idState)
	{
		if (this.isStopChangeState)
		{
			return;
		}
		// Refill when empty; e.g. after drawing 3, 1 and 4 the bag is empty, and the next call
		// restores all three.
		if (this.listTmpState.Count == 0)
		{
			for (int i = 0; i < this.listState.Count; i++)
			{
				this.listTmpState.Add(this.listState[i]);
			}
		}
		int index = UnityEngine.Random.Range(0, this.listTmpState.Count);
		int state = this.listTmpState[index];
		this.listTmpState.Remove(state);
		this.fsmController.ChangeToStateId(state);
	}

	public override void HP(float atk, bool _isDamagePerSecond = false, object obj = null)
	{
		// Ignores hits once dead or while in-game action is off.
		if (this.hp <= 0f || !Singleton<GameController>.Instance.isActionIngame)
		{
			return;
		}
		bool isDpsRegistered = false;
		if (_isDamagePerSecond)
		{
			// A DPS hit needs a source object, and a source already in listOjbDPS does no more
			// damage here. A new source takes the first free slot; if none is free, the hit still
			// lands unregistered.
			if (obj == null)
			{
				return;
			}
			for (int i = 0; i < this.listOjbDPS.Length; i++)
			{
				if (obj.Equals(this.listOjbDPS[i]))
				{
					return;
				}
			}
			for (int j = 0; j < this.listOjbDPS.Length; j++)
			{
				if (!this.isDamagePerSecond[j])
				{
					this.listOjbDPS[j] = obj;
					this.isDamagePerSecond[j] = true;
					isDpsRegistered = true;
					break;
				}
			}
		}
		// With isTakeDamageDelay set, one hit lands and later hits are dropped until
		// timeDelayTakeDamage has passed.
		if (this.isTakeDamageDelay && this.isHasTakeDamage)
		{
			return;
		}
		this.hp -= atk;
		if (this.isTakeDamageDelay)
		{
			this.isHasTakeDamage = true;
			Helper.StartActionNotUseCorutines(delegate
			{
				this.isHasTakeDamage = false;
			}, this.timeDelayTakeDamage);
		}
		if (this.g_Hp != null && !this.g_Hp.activeSelf)
		{
			this.g_Hp.SetActive(true);
		}
		if (this.hp <= 0f)
		{
			this.FXExploision();
			this.SetShakingCamera();
			this.scaleHp.x = 0f;
			Singleton<GameController>.Instance.comboController.SetCheckCombo(true);
			Singleton<GameController>.Instance.comboController.SetNumberEnemyDie(1);
			if (this.g_Hp != null && this.g_Hp.activeSelf)
			{
				this.g_Hp.SetActive(false);
			}
			this.Die();
		}
		else
		{
			// e.g. hp 30 of hpMax 120 gives a bar scale of 0.25.
			this.scaleHp.x = this.hp / this.hpMax;
		}
		if (this.progressHp != null)
		{
			// Keeps a sliver visible while alive: 0.01 is raised to 0.02, but 0 stays 0.
			if (this.scaleHp.x < 0.02f && this.scaleHp.x > 0f)
			{
				this.scaleHp.x = 0.02f;
			}
			this.progressHp.localScale = this.scaleHp;
		}
		// Called after every hit that passed the guards, including the killing one.
		this.DropItem();
	}
}
