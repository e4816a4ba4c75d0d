using System;

/// <summary>
/// An entry of the game's data assets, filled as the asset file is; nothing reads its values yet.
/// </summary>
[Serializable]
public class MaterialUpgrade
{
}
