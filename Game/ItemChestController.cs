/*
 * Drives an auto-scrolling strip of 28 normal-chest reward cells of 100 units each. Start makes
 * this the scroller's delegate and builds the index list, and GetCellView fills pooled cells
 * through that list. Update drifts the content sideways while no drag is in progress, and
 * BeginDrag and EndDrag switch the drift off and on.
 */
using System;
using System.Collections.Generic;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class InfoElementChest
{
    public GiftCodeType typeReward;
    public int quantity;
    public float percent;

    public InfoElementChest()
    {

    }
}

public class ItemChestController : MonoBehaviour, IEnhancedScrollerDelegate
{
    public bool isActive;

    [SerializeField]
    EnhancedScroller scroller;

    [SerializeField]
    EnhancedScrollerCellView cellViewPrefab;

    [SerializeField]
    ScrollRect scrolRect;

    /// <summary>
    /// Maps each dataIndex (0 to 27) to the position passed to GetItemNormalChest, so it must hold
    /// at least GetNumberOfCells entries.
    /// </summary>
    List<int> listPosItem;

    int dir = -1;

    bool isEndDrag = true;

    void Start()
    {
        listPosItem = Helper.GenerateRandom(28, 0, 28);
        scroller.Delegate = this;
        float total = 0;
        for (int i = 0; i < Singleton<UIMainMenuController>.Instance.dataLobby.uiChestData.listItemNormalChest.Count; i++)
        {
            total += Singleton<UIMainMenuController>.Instance.dataLobby.uiChestData.listItemNormalChest[i].percent;
        }
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        ElementItemChest cellView = scroller.GetCellView(cellViewPrefab) as ElementItemChest;
        cellView.SetInfo(Singleton<UIMainMenuController>.Instance.dataLobby.uiChestData.GetItemNormalChest(listPosItem[dataIndex]));
        if (!isEndDrag)
        {
            // During a drag, each cell request records the sign of the horizontal velocity, with
            // zero counting as -1, so the drift resumes in the last drag direction.
            dir = scroller.Velocity.x > 0 ? 1 : -1;
        }
        return cellView;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return 100;
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return 28;
    }

    public void MoveInfinity()
    {
        if (isActive && scrolRect.content != null && isEndDrag)
        {
            // Moves 50 units per second, about 0.83 per frame at 60 fps.
            scrolRect.content.AddLocalPosition((Time.deltaTime * 50) * dir, 0, 0);
        }

    }

    public void Update()
    {
        MoveInfinity();
    }

    public void BeginDrag()
    {
        isEndDrag = false;
    }

    public void EndDrag()
    {
        isEndDrag = true;
    }
}
