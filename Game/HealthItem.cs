/*
 * Heals the ship through the item controller by a bonus fixed on first use at 30% of that ship's
 * max HP.
 */
using UnityEngine;

public class HealthItem : BaseItem
{
    private float bonusHp;

    public override void ActiveItem(ShipController ship)
    {
        base.ActiveItem(ship);
        // Zero means not yet set; e.g. max HP 200 gives 60, which is kept for later uses.
        if (this.bonusHp == 0f)
        {
            this.bonusHp = 0.3f * ship.maxHp;
        }
        Singleton<GameController>.Instance.itemController.ActiveHealthItem(ship, this.bonusHp);
    }
}
