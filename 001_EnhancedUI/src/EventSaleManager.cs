using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The running sale event: its time left, ticked once a second; at zero the event ends.
/// </summary>
[Singleton("EventSaleManager", false)]
public class EventSaleManager : Singleton<EventSaleManager>
{
    [SerializeField] private Text txtTimeEvent;
    public float timeEvent;
    public bool isEventActive;

    public void UpdateEvent(float time)
    {
        if (!isEventActive) return;
        timeEvent -= time;
        if (timeEvent <= 0f)
        {
            timeEvent = 0f;
            isEventActive = false;
        }
        var span = TimeSpan.FromSeconds(timeEvent);
        txtTimeEvent.text = Helper.FormatTime((int)span.TotalHours, span.Minutes, span.Seconds);
    }
}
