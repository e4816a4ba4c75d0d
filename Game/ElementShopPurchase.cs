/*
 * Shop entry for one in-app diamond pack: SetInfo fills the name, diamond count and localized
 * price from the game manager's config and price dictionaries, keyed by the serialized pack type.
 * Pressing the buy button marks this entry as the buyer and hands the purchase to the IAP
 * controller. The success event reaches every listening entry, and only the one whose isBuy flag
 * is set reacts, spawning diamonds that fly toward the top menu's diamond icon.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using SkyForce;

public class ElementShopPurchase : MonoBehaviour
{
	public int id;

	[SerializeField]
	protected Text txtNamePack;

	[SerializeField]
	protected Text txtNumberDiamond;

	[SerializeField]
	private Text txtPrice;

	[SerializeField]
	private Button btnBuy;

	public IdPackIap type;

	/// <summary>
	/// Set on click and cleared once a result arrives, so the shared purchase event is handled only
	/// by the entry that started the purchase.
	/// </summary>
	protected bool isBuy;

	private void Start()
	{
		btnBuy.onClick.AddListener(PurchaseProduct);
		EventManager.Instance.AddListener<EventPurchaseDiamondSuccess>(OnPurchaseSucess);
	}

	private void OnDestroy()
	{
		EventManager.Instance.RemoveListener<EventPurchaseDiamondSuccess>(OnPurchaseSucess);
	}

	public virtual void SetInfo(int _id)
	{
		id = _id;
		string namePack = Localization.Get(Singleton<GameManager>.Instance.iapConfig.dictInfoPackage[type].name);
		txtNamePack.text = "<color=#4AAAFFFF>" + namePack + "</color>";
		// Shows only the amount of the first reward in the pack.
		txtNumberDiamond.text = Singleton<GameManager>.Instance.iapConfig.dictInfoPackage[type].listRewardPack[0].amount.ToString();
		txtPrice.text = Singleton<GameManager>.Instance.iapController.dictInfoPricePack[type].localizedPrice;
	}

	public virtual void PurchaseProduct()
	{
		isBuy = true;
		Singleton<GameManager>.Instance.iapController.PurchaseProduct(type, true);
		Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
	}

	public virtual void OnPurchaseSucess(EventPurchaseDiamondSuccess data)
	{
		// Every shop entry is subscribed, so entries that did not start this purchase ignore it.
		if (!isBuy)
		{
			return;
		}
		if (!data.isSucess)
		{
			isBuy = false;
			return;
		}
		if (isBuy)
		{
			MoveCollectCoin();
		}
		isBuy = false;
	}

	protected void MoveCollectCoin()
	{
		StartCoroutine(InstanceItemMove());
	}

	private IEnumerator InstanceItemMove()
	{
		Vector3 target = Vector3.zero;
		// Spawns numberItemMove diamonds one at a time, 0.1 seconds apart, each starting from this
		// entry toward a random point above it.
		for (int i = 0; i < Singleton<GameManager>.Instance.dataPlayer.numberItemMove; i++)
		{
			IMove moveItem = new MoveLine();
			target.x = UnityEngine.Random.Range(base.transform.position.x - Singleton<GameManager>.Instance.dataPlayer.offsetXInstanceItemMove, base.transform.position.x + Singleton<GameManager>.Instance.dataPlayer.offsetXInstanceItemMove);
			target.y = base.transform.position.y + Singleton<GameManager>.Instance.dataPlayer.offsetYInstanceItemMove;
			moveItem.Move(TypeMoveItem.Diamond, base.transform.position, target, Singleton<UIMainMenuController>.Instance.uiTopMainMenu.PosIconDiamond());
			yield return new WaitForSeconds(0.1f);
		}
	}
}
