using UnityEngine;

/// <summary>
/// The guild war's lobby: the zone and the ship chosen there stay for the war battle that follows.
/// </summary>
public class War_Lobby : MonoBehaviour
{
    public static int currentZone;
    public static int currentShipType;
}
