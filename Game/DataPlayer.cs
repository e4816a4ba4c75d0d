using UnityEngine;

/// <summary>
/// Player tuning values; speedSE is the wingman showcase's patrol speed in units a second.
/// </summary>
public class DataPlayer : ScriptableObject
{
    public float speedSE;

    // The icons that fly to the diamond counter after a purchase, and
    // how far from the pack they appear
    public int numberItemMove;
    public float offsetXInstanceItemMove;
    public float offsetYInstanceItemMove;
}
