/*
 * An empty event type; listeners react only to its being raised.
 */
using UnityEngine;

public class EventStartIngameState : GameEvent
{
}
