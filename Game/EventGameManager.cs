using System.Collections.Generic;
using MyCustomData;
using UnityEngine;

/// <summary>
/// The game events the server lists, by type: each moves from incoming to active to ended as its
/// seconds run out, on unscaled time. The main menu shows a banner for each event the config has.
/// eventGameConfigServer holds the list the server gives.
/// </summary>
[Singleton("EventGameManager", false)]
public class EventGameManager : Singleton<EventGameManager>
{
    public EventGameConfig eventGameConfig;
    public EventGameConfigServer eventGameConfigServer;
    public Dictionary<TypeEventGame, EventActiving> eventsActive = new Dictionary<TypeEventGame, EventActiving>();

    private void Start()
    {
        foreach (var ea in eventGameConfigServer.eventsActive)
        {
            eventsActive[ea.typeEvent] = ea;
            var data = eventGameConfig.lstEventInGame.Find(d => d.typeEvent == ea.typeEvent);
            if (data != null)
            {
                CanvasEventGameMainMenu.Instance.Inits(ea, data, () => { }, ea.state != StateEvenGame.NotHas);
            }
        }
    }

    private void Update()
    {
        foreach (var ea in eventsActive.Values)
        {
            if (ea.state != StateEvenGame.InComming && ea.state != StateEvenGame.Activing)
            {
                continue;
            }
            ea.timeLeftEndEvent -= Time.unscaledDeltaTime;
            if (ea.timeLeftEndEvent > 0)
            {
                continue;
            }
            if (ea.state == StateEvenGame.InComming)
            {
                ea.state = StateEvenGame.Activing;
                ea.timeLeftEndEvent += ea.timeActive;
            }
            else
            {
                ea.state = StateEvenGame.End;
                ea.timeLeftEndEvent = 0;
            }
        }
    }
}
