using System.Collections.Generic;
using AlroRex.Sdk.Services.Manager;
using SkyForce;
using UnityEngine;

/// <summary>
/// Buys the shop's packs through the in-app purchase service and gives their rewards; holds each
/// pack's store price.
/// </summary>
public class IapController : MonoBehaviour
{
    public Dictionary<IdPackIap, InfoPrice> dictInfoPricePack = new Dictionary<IdPackIap, InfoPrice>();

    /// <summary>
    /// When the store answers paid, the pack's rewards are given and its diamonds count as bought;
    /// either way EventPurchaseDiamondSuccess tells the outcome, and isShowPopup shows it.
    /// </summary>
    public void PurchaseProduct(IdPackIap type, bool isShowPopup)
    {
        InfoPackage package = Singleton<GameManager>.Instance.iapConfig.dictInfoPackage[type];
        InAppPurchaseManager.Instance.Purchase(package.product.productId, isPaid =>
        {
            if (isPaid)
            {
                foreach (RewardPack reward in package.listRewardPack)
                {
                    SetRewardPurchase(reward, "iap_" + type);
                    if (reward.type == TypeGift.Diamond)
                    {
                        Singleton<GameManager>.Instance.profileUser.AddNumberDiamondsBought(reward.amount);
                    }
                }
            }
            if (isShowPopup)
            {
                SingletonUIPopup<DialogBehaviour>.Instance.ShowDialog(isPaid ? TypeTitlePopup.Thanks : TypeTitlePopup.Error,
                    isPaid ? TypeContentPopup.PuchaseSuccess : TypeContentPopup.PuchaseFailed, TypeButtonPopup.Blue, 0);
            }
            EventManager.Instance.Raise(new EventPurchaseDiamondSuccess(isPaid));
        });
    }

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
