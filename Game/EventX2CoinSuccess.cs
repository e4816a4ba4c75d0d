/*
 * Empty GameEvent subclass with no data, so only its type identifies it.
 */
using UnityEngine;

public class EventX2CoinSuccess : GameEvent {
}
