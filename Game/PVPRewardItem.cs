using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reward tier of the PvP season: its rank, its rewards, the points gathered towards it, and
/// whether it is the current rank or already claimed.
/// </summary>
public class PVPRewardItem : MonoBehaviour
{
    [SerializeField] private Text txtRank;
    [SerializeField] private Text txtReward;
    [SerializeField] private Text txtProgress;
    [SerializeField] private Image imgProgress;
    [SerializeField] private GameObject objReceived;
    [SerializeField] private GameObject objCurrentRank;

    private PVPConfigRewardItem reward;

    public void SetReward(PVPRank rank, PVPConfigRewardItem item)
    {
        reward = item;
        var names = new[] { LocalizePvp.rank_bronze, LocalizePvp.rank_silver, LocalizePvp.rank_gold, LocalizePvp.rank_platinum, LocalizePvp.rank_diamond };
        txtRank.text = string.Format("{0} {1}", names[(int)rank / 3], (int)rank % 3 + 1);
        txtReward.text = string.Format("{0} {1} {2} {3}", item.nCoin, LocalizePvp.lb_coins, item.nDiamond, LocalizePvp.lb_diamonds);
    }

    public void setProgress(int point)
    {
        txtProgress.text = string.Format("{0}/{1}", point, reward.pointRequest);
        imgProgress.fillAmount = reward.pointRequest > 0 ? (float)point / reward.pointRequest : 1f;
    }

    public void setReceivedGift(bool isReceived)
    {
        objReceived.SetActive(isReceived);
    }

    public void setIsCurrentRank(bool isCurrent)
    {
        objCurrentRank.SetActive(isCurrent);
    }
}
