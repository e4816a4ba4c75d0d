/*
 * Empty event type; NeedBackupPanel listens for it to resume its countdown.
 */
using UnityEngine;

public class EventCloseNoEnternet : GameEvent {
}
