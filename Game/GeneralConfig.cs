using System;

/// <summary>spawn: the diamonds each backup costs, by backups already used.</summary>
[Serializable]
public class GeneralConfig
{
    public int[] spawn = new int[0];
}
