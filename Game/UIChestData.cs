using System;
using System.Collections.Generic;

/// <summary>
/// The chests' rewards: the normal chest's and the special chest's lists, each reward with its
/// quantity and its percent chance.
/// </summary>
[Serializable]
public class UIChestData
{
    public List<InfoElementChest> listItemNormalChest;
    public List<InfoElementChest> listItemSpecialChest;
    /// <summary>
    /// The special chest's top reward: true when it is the ACE badge instead of the ship fragment.
    /// </summary>
    public bool isRewardSpecialAce;

    public InfoElementChest GetItemNormalChest(int index)
    {
        return listItemNormalChest[index];
    }

    public InfoElementChest GetItemSpecialChest(int index)
    {
        return listItemSpecialChest[index];
    }

    public bool CheckChangeRewardSpecials()
    {
        return isRewardSpecialAce;
    }
}
