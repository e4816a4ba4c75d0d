/*
 * Closing pops the game stack and hides the popup; PlayPvP closes it first, then opens the PvP
 * lobby.
 */
using UnityEngine;
using AlroRex.Sdk.Analytics;

public class PopUpStartPvP : UICanvas
{
    public void ClosePopup()
    {
        Singleton<GameManager>.Instance.PopStack();
        Show(false,false);        
    }
    public void PlayPvP()
    {
        ClosePopup();
        Singleton<PVPControler>.Instance.ShowLobbyFromMainMenu();        
    }
}
