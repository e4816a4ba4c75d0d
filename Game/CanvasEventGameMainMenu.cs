/*
 * Builds the main menu's event list, adding one banner per active event. Each call with
 * isShowBanner true instantiates the banner prefab under contentElementBanner. It hands the banner
 * the event's state and type, its config's enabled and disabled banner images, and the callback
 * that shows the event.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using MyCustomData;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class EventGameConfigServer
{
    /// <summary>
    /// The events reported as active, each in the EventActiving form that Inits takes.
    /// </summary>
    public List<EventActiving> eventsActive;
}

[Singleton("CanvasEventGameMainMenu", false)]
public class CanvasEventGameMainMenu : Singleton<CanvasEventGameMainMenu>
{
    [Header("Conten chứa các element Banner")]
    public Transform contentElementBanner;

    [Header("Prefab element exchange")]
    public GameObject elementBannerPrefab;

    public GameObject textNoEvent;

    /// <summary>
    /// Each call with isShowBanner true adds one banner and keeps the no-event text hidden. A
    /// false value adds nothing.
    /// </summary>
    public void Inits(EventActiving eventAct, EventGameData dataConfig, UnityAction actionShowEvent,
        bool isShowBanner = true)
    {
        if (isShowBanner)
        {
            // Banners are parented under the same content transform, so they line up there in the
            // order Inits is called.
            var elementBanner = Instantiate(elementBannerPrefab, contentElementBanner.transform);
            elementBanner.GetComponent<ElementBannerEvent>()
                .Init(eventAct.state, eventAct.typeEvent, dataConfig.bannerEvent, actionShowEvent,
                    dataConfig.bannerEventDisable);
            // Nothing here turns the text back on, so it stays hidden once any banner has been
            // added.
            textNoEvent.SetActive(false);
        }
    }
}
