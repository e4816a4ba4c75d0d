/*
 * Declares a lobby type that inherits everything from SELobby unchanged.
 */
using UnityEngine;

public class BeeSELobby : SELobby
{
}
