using System;

/// <summary>
/// The game's UI settings: the backup offer's time and the HP a revive gives back.
/// </summary>
[Serializable]
public class DataUI
{
    public float timeBackup = 5;
    public float percentBackupDiamon = 1;
    public float percentBackupVideo = 0.5f;
}
