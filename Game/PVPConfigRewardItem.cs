using UnityEngine;

/// <summary>
/// Data container
/// </summary>
public class PVPConfigRewardItem
{
    /// <summary>
    /// Point s request to recive this reward
    /// </summary>
    public int pointRequest;
    /// <summary>
    /// Number coin recive
    /// </summary>
    public int nCoin;
    /// <summary>
    /// Number diamond recive
    /// </summary>
    public int nDiamond;
    /// <summary>
    /// Number gas recive
    /// </summary>
    public int nGas;
    /// <summary>
    /// Number gear recive
    /// </summary>
    public int nGear;
    /// <summary>
    /// Number Nut iap recive
    /// </summary>
    public int nNut;
    /// <summary>
    /// Number medal recive
    /// </summary>
    public int nMedal;
}
