using UnityEngine;

/// <summary>
/// Shared UI settings and art: rarity frames (the rarity value indexes sprRareEnableShip), ship
/// icons by ship id, the backup offer's time and the HP a revive gives back.
/// </summary>
public class DataUI : ScriptableObject
{
    public Sprite sprRareDisableShip;
    public Sprite[] sprRareEnableShip;
    public Sprite[] spriteShipEnable;
    public float timeBackup = 5;
    public float percentBackupDiamon = 1;
    public float percentBackupVideo = 0.5f;
}
