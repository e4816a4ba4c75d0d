/*
 * Base type for every event EventManager accepts; it carries no data.
 */
using UnityEngine;


public class GameEvent {

    public GameEvent() { }

}
