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
		int num = (int)profilePlayer.GetTypeVip();
		txtVip.text = $"VIP {num}";
		float num2;
		// Level 8 is the top level; below it, listDiamondsVip[num] is the threshold for the next
		// level.
		if (num < 8)
		{
			txtSuggestVip.text = string.Format(Localization.Get("lb_vip"), Singleton<GameManager>.Instance.dataVip.listDiamondsVip[num] - profilePlayer.GetNumberDiamondsBought(), num + 1);
			txtCountDiamonds.text = $"{profilePlayer.GetNumberDiamondsBought()}/{Singleton<GameManager>.Instance.dataVip.listDiamondsVip[num]}";
			num2 = (float)decimal.Divide(profilePlayer.GetNumberDiamondsBought(), Singleton<GameManager>.Instance.dataVip.listDiamondsVip[num]);
		}
		else
		{
			txtSuggestVip.text = Localization.Get("lb_max_vip");
			// At the top level the last threshold is used, so progress reads as full once it is
			// reached.
			txtCountDiamonds.text = $"{profilePlayer.GetNumberDiamondsBought()}/{Singleton<GameManager>.Instance.dataVip.listDiamondsVip[num - 1]}";
			num2 = (float)decimal.Divide(profilePlayer.GetNumberDiamondsBought(), Singleton<GameManager>.Instance.dataVip.listDiamondsVip[num - 1]);
		}
		// Clamped to 1 because gems bought can exceed the threshold.
		num2 = ((num2 <= 1f) ? num2 : 1f);
		imgProgressVip.fillAmount = num2;
	}

	public void SetupVip()
	{
		int num = 8;
		for (int i = 0; i < Singleton<GameManager>.Instance.dataVip.listDiamondsVip.Count; i++)
		{
			if (profilePlayer.GetNumberDiamondsBought() < Singleton<GameManager>.Instance.dataVip.listDiamondsVip[i])
			{
				// One below the first threshold not yet reached; the +1 below restores it, so
				// level equals that index.
				num = i - 1;
				break;
			}
		}
		// If every threshold is reached the level stays 8.
		int num2 = (num != 8) ? (num + 1) : num;
		profilePlayer.SetTypeVip(num2);
	}
}
