/*
 * Fills the PVP reward slots from server config and the player's profile. UpdateDisplay, run on
 * Start, sets each slot's reward, spreads the player's points over the slots in order, and marks
 * the current rank and the received gifts. Slot index i stands for PVPRank value i.
 */
using SkyForce;
using UnityEngine;
using UnityEngine.UI;

public class PVP_Reward : MonoBehaviour
{
    public PVPRewardItem[] RewardItems;

    // Start is called before the first frame update
    void Start()
    {
        UpdateDisplay();
    }

    public void UpdateDisplay()
    {
        updateReward();
        updateProgress(Singleton<GameManager>.Instance.profileUser.GetPvpPoint());
        updateCurrentRank(Singleton<GameManager>.Instance.profileUser.GetCurrentRank());
        updateReceivedGift(Singleton<GameManager>.Instance.profileUser.GetPvpReceivedGiftRank());
    }

    public void updateReward()
    {
        for (int i = 0; i < RewardItems.Length; i++)
        {
            // RewardItems and rewardList share an index, so rewardList needs at least as many
            // entries as RewardItems.
            RewardItems[i].SetReward((PVPRank)i, ServerConfig.PvpConfig.rewardList[i]);
        }
    }

    public void updateProgress(int pvpPoint)
    {
        for (int i = 0; i < RewardItems.Length; i++)
        {
            // Points fill the slots in order, one after another. With 250 points and requests of
            // 100, 200, 300, the slots get 100, 150 and 0.
            int request = ServerConfig.PvpConfig.rewardList[i].pointRequest;
            int deduce;
            if (pvpPoint >= request)
            {
                deduce = request;
                pvpPoint -= deduce;
            }
            else
            {
                deduce = pvpPoint;
                pvpPoint = 0;
            }

            RewardItems[i].setProgress(deduce);
        }
    }

    public void updateReceivedGift(PVPRank rank)
    {
        // The loop runs through DIAMOND_3 inclusive, so RewardItems must have at least that many
        // entries. Every rank up to the given one counts as received.
        for (int i = 0; i <= (int)PVPRank.DIAMOND_3; i++)
        {
            if( i <= (int)rank) RewardItems[i].setReceivedGift(true);
            else RewardItems[i].setReceivedGift(false);
        }
    }

    public void updateCurrentRank(PVPRank rank)
    {
        for (int i = 0; i <= (int)PVPRank.DIAMOND_3; i++)
        {
            if (i == (int)rank) RewardItems[i].setIsCurrentRank(true);
            else RewardItems[i].setIsCurrentRank(false);
        }
    }
}
