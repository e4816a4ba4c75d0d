/*
 * Popup that lists the items from special and normal chests, built once from the main menu
 * controller's lobby chest data. Each enable pushes Close onto the game manager's close stack.
 * Close pops that stack and deactivates the object, so the stack entry and both buttons share one
 * exit path.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIDropChest : MonoBehaviour
{
	private void Start()
	{
		// Start runs once, so re-enabling the popup does not duplicate the lists.
		this.InitData();
	}

	private void OnEnable()
	{
		this.Show(true);
	}

	private void Show(bool _isShow)
	{
		if (_isShow)
		{
			Singleton<GameManager>.Instance.m_objectCloseStack.Push(new Action(this.Close));
			return;
		}
		// This pop pairs with the push made in OnEnable.
		Singleton<GameManager>.Instance.PopStack();
		base.gameObject.SetActive(false);
	}

	public void Close()
	{
		this.Show(false);
	}

	public void InitData()
	{
		this.btnClose.onClick.AddListener(new UnityEngine.Events.UnityAction(this.Close));
		this.btnOK.onClick.AddListener(new UnityEngine.Events.UnityAction(this.Close));
		for (int i = 0; i < Singleton<UIMainMenuController>.Instance.dataLobby.uiChestData.listItemSpecialChest.Count; i++)
		{
			global::UnityEngine.Object.Instantiate<ElementItemDropChest>(this.prefab, this.contentItemSpecial).SetInfo(Singleton<UIMainMenuController>.Instance.dataLobby.uiChestData.GetItemSpecialChest(i));
		}
		for (int j = 0; j < Singleton<UIMainMenuController>.Instance.dataLobby.uiChestData.listItemNormalChest.Count; j++)
		{
			global::UnityEngine.Object.Instantiate<ElementItemDropChest>(this.prefab, this.contentItemNormal).SetInfo(Singleton<UIMainMenuController>.Instance.dataLobby.uiChestData.GetItemNormalChest(j));
		}
	}

	[SerializeField]
	private Button btnClose;

	[SerializeField]
	private Button btnOK;

	[SerializeField]
	private ElementItemDropChest prefab;

	[SerializeField]
	private Transform contentItemSpecial;

	[SerializeField]
	private Transform contentItemNormal;
}
