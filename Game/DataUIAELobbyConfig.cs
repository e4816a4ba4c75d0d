/*
 * Asset with two sprite arrays for AE images in the lobby, one for unlocked and one for locked,
 * both indexed by AE id.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "DataUIAELobbyConfig", menuName = "SkyForce/DataUIAELobbyConfig")]
public class DataUIAELobbyConfig : SerializedScriptableObject
{
    public Sprite[] imgEnableAE;

    public Sprite[] imgDisableAE;
}
