/*
 * Laser-hand state for one miniboss part that draws destinations on that part's half. x runs from
 * 1 inside the left edge to 0, or from 1 to 1 inside the right edge. y runs from 3 to 1.5 below
 * the top.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class PartGunLazeHand : Boss2Z9GunLazeHand
{
	public PartMiniboss2Zone9 _partController;

	public override void Init(EnemyController enemy)
	{
		base.Init(enemy);
		this._partController = (PartMiniboss2Zone9)enemy;
	}

	public override Vector3 GetDestination()
	{
		Vector3 destination = Vector3.zero;
		if (this._partController.isPartLeft)
		{
			destination.x = UnityEngine.Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + 1f, 0f);
		}
		else
		{
			destination.x = UnityEngine.Random.Range(1f, Singleton<GameManager>.Instance.tranSideRight.position.x - 1f);
		}
		destination.y = UnityEngine.Random.Range(3f, Singleton<GameManager>.Instance.tranSideTop.position.y - 1.5f);
		return destination;
	}
}
