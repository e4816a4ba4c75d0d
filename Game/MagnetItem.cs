/*
 * On pickup, runs base handling, then passes the ship to the item controller's magnet handler.
 */
using UnityEngine;

public class MagnetItem : BaseItem
{
	public override void ActiveItem(ShipController ship)
	{
		base.ActiveItem(ship);
		Singleton<GameController>.Instance.itemController.ActiveMagnetItem(ship);
	}
}
