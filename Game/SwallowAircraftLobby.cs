using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Swallow's hangar showcase: its five muzzles (left to right) for the ship's wave.
/// </summary>
public class SwallowAircraftLobby : ShipLobby
{
    public List<Transform> listPosShot;
}
