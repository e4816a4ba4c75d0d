/*
 * Picking up a coin runs the shared pickup handling, adds one coin to game data and plays the coin
 * sound.
 */
using UnityEngine;

public class CoinItem : BaseItem
{
    public override void ActiveItem(ShipController ship)
    {
        base.ActiveItem(ship);
        Singleton<GameController>.Instance.data.coin++;
        Singleton<SoundManager>.Instance.PlayFxSound("get-coin");
    }
}
