using System.Collections.Generic;
using Sirenix.OdinInspector;

/// <summary>
/// The packs the game gives: the shop's in-app packs by id.
/// </summary>
public class IapConfig : SerializedScriptableObject
{
    public Dictionary<IdPackIap, InfoPackage> dictInfoPackage;
}
