using UnityEngine;

public class PowItem : BaseItem
{
	public override void ActiveItem(ShipController ship)
	{
		base.ActiveItem(ship);
		// Base pickup handling runs first, then the item controller applies the power boost.
		Singleton<GameController>.Instance.itemController.ActivePowItem(ship);
	}
}
