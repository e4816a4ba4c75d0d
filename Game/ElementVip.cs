/*
 * Shows the player's VIP level and progress toward the next level from diamonds bought, and
 * recomputes the stored level from the thresholds in dataVip.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ElementVip : MonoBehaviour
{
	[SerializeField]
	private GameObject objNoVip;

	[SerializeField]
	private GameObject objVip;

	[SerializeField]
	private Text txtSuggestVip;

	[SerializeField]
	private Text txtCountDiamonds;

	[SerializeField]
	private Text txtVip;

	[SerializeField]
	private Image imgProgressVip;

	private Profile profilePlayer;

	public void SetLayout()
	{
		profilePlayer = Singleton<GameManager>.Instance.profileUser;
		objVip.SetActive(value: true);
		objNoVip.SetActive(value: false);
		int vipLevel = (int)profilePlayer.GetTypeVip();
		txtVip.text = $"VIP {vipLevel}";
		float progress;
		// Level 8 is the top level; below it, listDiamondsVip[vipLevel] is the threshold for the next
		// level.
		if (vipLevel < 8)
		{
			txtSuggestVip.text = string.Format(Localization.Get("lb_vip"), Singleton<GameManager>.Instance.dataVip.listDiamondsVip[vipLevel] - profilePlayer.GetNumberDiamondsBought(), vipLevel + 1);
			txtCountDiamonds.text = $"{profilePlayer.GetNumberDiamondsBought()}/{Singleton<GameManager>.Instance.dataVip.listDiamondsVip[vipLevel]}";
			// For example, 150 bought against a 300 threshold gives 0.5.
			progress = (float)decimal.Divide(profilePlayer.GetNumberDiamondsBought(), Singleton<GameManager>.Instance.dataVip.listDiamondsVip[vipLevel]);
		}
		else
		{
			txtSuggestVip.text = Localization.Get("lb_max_vip");
			// At the top level, progress is measured against the last threshold,
			// listDiamondsVip[7].
			txtCountDiamonds.text = $"{profilePlayer.GetNumberDiamondsBought()}/{Singleton<GameManager>.Instance.dataVip.listDiamondsVip[vipLevel - 1]}";
			progress = (float)decimal.Divide(profilePlayer.GetNumberDiamondsBought(), Singleton<GameManager>.Instance.dataVip.listDiamondsVip[vipLevel - 1]);
		}
		progress = ((progress <= 1f) ? progress : 1f);
		imgProgressVip.fillAmount = progress;
	}

	/// <summary>
	/// Uses profilePlayer, which only SetLayout assigns, so SetLayout must run first.
	/// </summary>
	public void SetupVip()
	{
		int indexLastReached = 8;
		for (int i = 0; i < Singleton<GameManager>.Instance.dataVip.listDiamondsVip.Count; i++)
		{
			if (profilePlayer.GetNumberDiamondsBought() < Singleton<GameManager>.Instance.dataVip.listDiamondsVip[i])
			{
				// With thresholds 100 and 300 and 150 bought, the loop stops at i = 1 and gives
				// level 1. Below the first threshold it gives level 0.
				indexLastReached = i - 1;
				break;
			}
		}
		// If no threshold exceeds the amount bought, the level stays 8.
		int vipLevel = (indexLastReached != 8) ? (indexLastReached + 1) : indexLastReached;
		profilePlayer.SetTypeVip(vipLevel);
	}
}
