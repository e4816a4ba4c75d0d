using System.Collections.Generic;
using Sirenix.OdinInspector;

/// <summary>
/// The packs the game gives: the shop's in-app packs by id, and the online reward pack that holds
/// one item for each online reward row, in the order of SkyForce.TypeItemOnlineReward.
/// </summary>
public class IapConfig : SerializedScriptableObject
{
    public Dictionary<IdPackIap, InfoPackage> dictInfoPackage;
    public InfoPackage onlineReward;
}
