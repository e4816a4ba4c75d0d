using System;
using SkyForce;

/// <summary>
/// One reward of a pack: the item and how many.
/// </summary>
[Serializable]
public class RewardPack
{
    public TypeMoveItem typeItem;
    public int amount;
}
