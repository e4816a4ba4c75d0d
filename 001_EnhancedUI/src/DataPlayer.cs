using UnityEngine;

/// <summary>
/// Player tuning values; speedSE is the wingman showcase's patrol speed in units a second.
/// </summary>
public class DataPlayer : ScriptableObject
{
    public float speedSE;
}
