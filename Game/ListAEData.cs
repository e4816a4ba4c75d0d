using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The weapons' (AE) data: one entry per weapon, indexed by its id.
/// </summary>
public class ListAEData : ScriptableObject
{
    public List<AEData> aeData;
}

[System.Serializable]
public class AEData
{
    /// <summary>The coupons that unlock the weapon in PvP.</summary>
    public int maxCoupon;
}
