using UnityEngine;

/// <summary>
/// The packs the game gives: the online reward pack holds one item for each online reward row, in
/// the order of SkyForce.TypeItemOnlineReward.
/// </summary>
public class IapConfig : ScriptableObject
{
    public InfoPackage onlineReward;
}
