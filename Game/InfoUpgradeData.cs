using System;
using System.Collections.Generic;

/// <summary>
/// Satellite upgrade costs: diamondUpgradeSkill[level] is the diamonds a skill at that level needs
/// to reach the next one.
/// </summary>
[Serializable]
public class InfoUpgradeData
{
    public List<int> diamondUpgradeSkill;
}
