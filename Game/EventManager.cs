/*
 * Process-wide publish/subscribe hub keyed by event type. Each typed listener is wrapped in an
 * untyped delegate and combined with the others for its type. A lookup table lets the same wrapper
 * be found again for removal, and Raise calls the listeners for the event's exact runtime type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EventManager {

    private delegate void EventDelegate(GameEvent e);

    public delegate void EventDelegate<T> (T e) where T : GameEvent;

    private Dictionary<Type, EventDelegate> delegates = new Dictionary<Type, EventDelegate>();
    /// <summary>
    /// Maps each caller's delegate to its wrapper; RemoveListener needs that same wrapper instance
    /// to subtract it from the combined delegate.
    /// </summary>
    private Dictionary<Delegate, EventDelegate> delegateLookup = new Dictionary<Delegate, EventDelegate>();

	private static EventManager instance = null;

	public static EventManager Instance {
        get {
			if (instance == null) {
				instance = new EventManager ();
			}
			return instance;
        } 
	}
    
    public void AddListener<T>(EventDelegate<T> del) where T : GameEvent {
        
        if (delegateLookup.ContainsKey(del) ) {
            return ;
        }

        EventDelegate internalDelegate = (e) => del ((T)e);
        delegateLookup [del] = internalDelegate;

        EventDelegate listeners;

        if (delegates.TryGetValue(typeof(T), out listeners)) {
            // Delegates are immutable, so the combined result must be stored back into the
            // dictionary.
            delegates [typeof(T)] = listeners += internalDelegate;
        }
        else {
            delegates [typeof(T)] = internalDelegate;
        }
    }

    public void RemoveListener<T>(EventDelegate<T> del) where T : GameEvent {

        EventDelegate internalDelegate;

        if (delegateLookup.TryGetValue(del, out internalDelegate)) {

            EventDelegate listeners;

            if (delegates.TryGetValue(typeof(T), out listeners)) {

                listeners -= internalDelegate;
                // Removing the last listener leaves null, so the entry for that type is dropped
                // instead of holding a null delegate.
                if (listeners == null) {
                    delegates.Remove(typeof(T));
                } else {
                    delegates [typeof(T)] = listeners;
                }
            }

            delegateLookup.Remove(del);
        }
    }

    public int DelegateLookupCount {
        get {
            return delegateLookup.Count;
        }
    }

    public void Raise(GameEvent e) {

        EventDelegate del;
        // Matching uses the exact runtime type, so a listener added for GameEvent is not called
        // when an EventShakingCamera is raised.
        if (delegates.TryGetValue(e.GetType(), out del))
            del.Invoke(e);
    }
}
