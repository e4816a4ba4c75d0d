using UnityEngine;

/// <summary>
/// Shared UI art: rarity frames (the rarity value indexes sprRareEnableShip) and ship icons by ship id.
/// </summary>
public class DataUI : ScriptableObject
{
    public Sprite sprRareDisableShip;
    public Sprite[] sprRareEnableShip;
    public Sprite[] spriteShipEnable;
}
