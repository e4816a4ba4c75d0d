using UnityEngine;

/// <summary>
/// Event when update vip
/// </summary>
public class EventUpdateVIP : GameEvent
{
    /// <summary>
    /// Carries no data. Raising it only signals the change.
    /// </summary>
    public EventUpdateVIP() { }
}
