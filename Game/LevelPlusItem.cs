/*
 * On pickup, runs base handling, then passes the ship to the item controller's level-plus handler.
 */
using UnityEngine;

public class LevelPlusItem : BaseItem
{
	public override void ActiveItem(ShipController ship)
	{
		base.ActiveItem(ship);
		Singleton<GameController>.Instance.itemController.ActiveLevelPlusItem(ship);
	}
}
