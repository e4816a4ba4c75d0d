using System;
using UnityEngine;

/// <summary>
/// The running sale event: its time left, ticked once a second; at zero the event ends.
/// </summary>
[Singleton("EventSaleManager", false)]
public class EventSaleManager : Singleton<EventSaleManager>
{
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
            elementSaleDiamond.ActiveEvent(false);
        }
        var span = TimeSpan.FromSeconds(timeEvent);
        elementSaleDiamond.timeEnd.text = Helper.FormatTime((int)span.TotalHours, span.Minutes, span.Seconds);
    }

    // The diamond sale's banner, from the remote config's
    // "sale_diamond" (a SaleDiamondConfig as JSON), shown from the player's level minLevelShow
    // while now is between its dates, with the time left to the end date; it opens the shop
    [SerializeField] private ElementEventSale elementSaleDiamond;

    private void Start()
    {
        string json = RocketRemoteConfig.GetConfig("sale_diamond").StringValue;
        SaleDiamondConfig config = json == null ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<SaleDiamondConfig>(json);
        bool isSale = config != null && Singleton<PlayerDataManager>.Instance.GetLevelReached() >= config.minLevelShow
            && DateTime.Now >= config.GetStartDate && DateTime.Now < config.GetEndDate;
        if (isSale)
        {
            timeEvent = (float)(config.GetEndDate - DateTime.Now).TotalSeconds;
            isEventActive = true;
            elementSaleDiamond.InitDes(config.percentSaleOff, Localization.Get("lb_diamonds"));
            elementSaleDiamond.btnEvent.onClick.AddListener(Singleton<UIMainMenuController>.Instance.OpenPanelIAP);
        }
        elementSaleDiamond.ActiveEvent(isSale);
    }
}
