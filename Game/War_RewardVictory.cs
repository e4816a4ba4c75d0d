/*
 * One reward entry on the war victory screen. SetInfo grants the current zone's medal or coin
 * reward, chosen by typeGift, and shows the amount as "xN". Any other gift type changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using SkyForce;

public class War_RewardVictory : MonoBehaviour
{
    public TypeGift typeGift;
    public Text txtInfo;
    
    public void SetInfo()
    {
        switch (typeGift)
        {
            case TypeGift.PvP_War:
                // War_Lobby.currentZone must be a valid index into WarConfig.zones.
                int medalBonus = Helper.WarConfig.zones[War_Lobby.currentZone].medal;
                
                Singleton<GameManager>.Instance.profileUser.AddWarMedal(medalBonus);
                txtInfo.text = string.Format("x{0}", medalBonus);
                
                break;
            case TypeGift.Coin:
                int coinBonus = Helper.WarConfig.zones[War_Lobby.currentZone].coin;
                                
                if (Singleton<GameController>.Instance.shipController.idSkin > 0)
                {
                    // A 10% skin bonus, truncated: 25 zone coins become 25 + 2 = 27.
                    coinBonus += (int)(coinBonus * 0.1f);
                }
                
                Singleton<GameManager>.Instance.profileUser.AddCoin(coinBonus, Analytics.PLAY_PVP_WAR);
                // Adding to data.coin as well puts this reward into the total that the victory
                // panel later shows.
                Singleton<GameController>.Instance.data.coin += coinBonus;
                
                txtInfo.text = string.Format("x{0}", coinBonus);
                break;
        }
    }
    
}
