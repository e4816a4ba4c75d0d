using System;
using System.Collections.Generic;

/// <summary>
/// A pack of rewards given together.
/// </summary>
[Serializable]
public class InfoPackage
{
    public List<RewardPack> listRewardPack = new List<RewardPack>();
}
