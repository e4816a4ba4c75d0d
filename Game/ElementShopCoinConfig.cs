using System;

/// <summary>
/// A coin pack entry of the shop's coin config.
/// </summary>
[Serializable]
public class ElementShopCoinConfig
{
}
