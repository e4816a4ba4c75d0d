using System;
using SkyForce;

/// <summary>
/// One item of a pack and how many it gives.
/// </summary>
[Serializable]
public class RewardPack
{
    public TypeGift type;
    public int amount;
}
