/*
 * Holds the off icon, normal icon and background sprite for one event.
 */
using UnityEngine;

public class InfoElementEvent
    {
        public Sprite iconEventOff;
        public Sprite iconEvent;
        public Sprite bgEvent;
    }
