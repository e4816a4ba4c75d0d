using System.Collections.Generic;
using Sirenix.OdinInspector;

/// <summary>
/// The in-app packs by id.
/// </summary>
public class IapConfig : SerializedScriptableObject
{
    public Dictionary<IdPackIap, InfoPackage> dictInfoPackage;
}
