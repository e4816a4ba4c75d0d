using System;
using System.Collections.Generic;
using AlroRex.Sdk.Services.Interfaces;

/// <summary>
/// An in-app pack: its name's localization key, the store product and the rewards it gives.
/// </summary>
[Serializable]
public class InfoPackage
{
    public string name;
    public InAppProduct product;
    public List<RewardPack> listRewardPack;
}
