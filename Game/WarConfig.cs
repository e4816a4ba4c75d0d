using System;
using System.Collections.Generic;

/// <summary>
/// The guild war's configuration: what a victory in each zone gives.
/// </summary>
[Serializable]
public class WarConfig
{
    public List<Zone> zones = new List<Zone>();

    [Serializable]
    public class Zone
    {
        public int medal;
        public int coin;
    }
}
