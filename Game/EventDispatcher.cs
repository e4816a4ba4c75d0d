using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Posts an EventID to the listeners registered for it.
/// </summary>
public static class EventDispatcher
{
    private static readonly Dictionary<EventID, Action<Component>> listeners = new Dictionary<EventID, Action<Component>>();

    public static void PostEvent(this Component sender, EventID eventID)
    {
        Action<Component> callback;
        if (listeners.TryGetValue(eventID, out callback) && callback != null)
        {
            callback(sender);
        }
    }
}
