/*
 * Event type with no data; EventManager dispatches by type, so the class itself is the message.
 */
using UnityEngine;


public class EventShakingCamera : GameEvent {

}
