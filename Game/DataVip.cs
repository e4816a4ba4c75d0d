using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// listDiamondsVip[i]: the diamonds bought that VIP level i + 1 needs.
/// </summary>
public class DataVip : ScriptableObject
{
    public List<int> listDiamondsVip;
}
