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

    // The button backgrounds by state (0 free, 2 diamonds, 4 locked, 5 video), the
    // diamond icon and its locked form, the close button on and off.
    public Sprite[] listSpriteButton;
    public Sprite diamond;
    public Sprite diamondLock;
    public Sprite sprBtnCloseOn;
    public Sprite sprBtnCloseOff;
}
