/*
 * Declares a lobby type that adds nothing to its AELobby base.
 */
using UnityEngine;

public class BurstGunLobby : AELobby {
}
