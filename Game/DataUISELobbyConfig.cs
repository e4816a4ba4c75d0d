/*
 * Asset holding the lobby sprite arrays for SE entries, one for the enabled state and one for the
 * disabled state.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "DataUISELobbyConfig", menuName = "SkyForce/DataUISELobbyConfig")]
public class DataUISELobbyConfig : SerializedScriptableObject
{
    public Sprite[] imgEnableSE;

    public Sprite[] imgDisableSE;
}
