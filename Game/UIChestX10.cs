/*
 * Fills a row of chest item slots by tweening one shared moving item from a start point to each
 * target slot, then showing the result there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using DG.Tweening;

public class UIChestX10 : MonoBehaviour
{
	/// <summary>
	/// Hides every slot so that later Move calls can reveal them one by one.
	/// </summary>
	public void ResetItem()
	{
		for (int i = 0; i < this.listItem.Count; i++)
		{
			this.listItem[i].Active(false);
		}
	}

	public void Move(InfoElementChest data, int index)
	{
		this.itemMove.SetInfo(data);
		this.itemMove.transform.position = this.pos.position;
		this.itemMove.gameObject.SetActive(true);
		// After the half-second linear tween, SetData fills the slot and hides the mover.
		this.itemMove.transform.DOMove(this.listItem[index].transform.position, 0.5f, false).SetEase(Ease.Linear).OnComplete(delegate()
		{
			this.SetData(data, index);
		});
	}

	public void SetData(InfoElementChest data, int index)
	{
		this.listItem[index].SetInfo(data);
		this.listItem[index].Active(true);
		this.itemMove.gameObject.SetActive(false);
	}

	public List<ElementItemChestView> listItem;

	public ElementItemChest itemMove;

	public Transform pos;
}
