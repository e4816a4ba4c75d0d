using SkyForce;
using UnityEngine;

/// <summary>
/// Gives the player what a pack holds.
/// </summary>
public class IapController : MonoBehaviour
{
    /// <summary>
    /// Adds the pack's item to the profile; where tells what for.
    /// </summary>
    public void SetRewardPurchase(RewardPack pack, string where)
    {
        var profile = Singleton<GameManager>.Instance.profileUser;
        switch (pack.type)
        {
            case TypeGift.Coin:
                profile.AddCoin(pack.amount, where);
                break;
            case TypeGift.Diamond:
                profile.AddDiamond(pack.amount, where, true);
                break;
            case TypeGift.Energy:
                profile.AddEnergy(pack.amount);
                break;
            default:
                profile.ReceiveGift(pack.type, pack.amount);
                break;
        }
    }
}
