using System;
using System.Collections.Generic;
using AlroRex.Sdk.Services.Interfaces;

/// <summary>
/// A pack of rewards given together; a shop pack also has its name's localization key and its
/// store product.
/// </summary>
[Serializable]
public class InfoPackage
{
    public List<RewardPack> listRewardPack = new List<RewardPack>();
    public string name;
    public InAppProduct product;
}
