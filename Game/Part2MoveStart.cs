/*
 * Entry state for a miniboss part: it prepares the line mover, starts the transform animation
 * once, and aims the part at (-1.5, 3) or (1.5, 3) by side.
 */
using DG.Tweening;
using UnityEngine;

public class Part2MoveStart : Boss2Z9MoveStart
{
	public PartMiniboss2Zone9 _partController;

	public override void Init(EnemyController enemy)
	{
		base.Init(enemy);
		this._partController = (PartMiniboss2Zone9)enemy;
	}

	public override void OnEnter()
	{
		this.target = new Vector3(0f, 3f, 0f);
		this._controller.moveLineBody.SetupBeforMove();
		// isStart keeps the animation coroutine from restarting on later entries.
		if (!this.isStart)
		{
			base.StartCoroutine(this.TransformAni());
			this.isStart = true;
		}
		if (this._partController.isPartLeft)
		{
			this.target = new Vector3(-1.5f, 3f, 0f);
		}
		else
		{
			this.target = new Vector3(1.5f, 3f, 0f);
		}
	}

	public override void OnExit()
	{
	}
}
