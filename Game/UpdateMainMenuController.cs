/*
 * Per-second timer for the main menu that feeds elapsed seconds to the energy, reward, quest and
 * sale-event countdowns. UpdateGame is not a Unity message, so it runs only when another component
 * calls it.
 */
using UnityEngine;

public class UpdateMainMenuController : MonoBehaviour
{
    public bool isCheckUpdateChest;
    public bool isCheckUpdateShop;
    public bool isCheckUpdateEventSaleShip;
    public bool isCheckUpdateEventSaleEvolShip;
    private float tmpTime_1s;
    private float tmpTime_Unscaled_1s;

    public void UpdateGame()
    {
        // Scaled time does not advance while the time scale is zero, so these calls stop then.
        tmpTime_1s += Time.deltaTime;
        if (tmpTime_1s >= 1)
        {
            Singleton<UIMainMenuController>.Instance.uiTopMainMenu.TimeCountDownEnergy(tmpTime_1s);
            Singleton<UIMainMenuController>.Instance.topUIMenuPanel.UpdateOnlineReward();
            Singleton<UIMainMenuController>.Instance.topUIMenuPanel.TimeCountDownReward();
            tmpTime_1s = 0;
        }

        // Unscaled time keeps quest and sale-event countdowns running at any time scale; the
        // gathered value, such as 1.03 s, is passed on so no time is dropped.
        tmpTime_Unscaled_1s += Time.unscaledDeltaTime;
        if (tmpTime_Unscaled_1s >= 1)
        {
            Singleton<UIMainMenuController>.Instance.questController.TimeCountDown(tmpTime_Unscaled_1s);
            Singleton<UIMainMenuController>.Instance.questController.TimeCountDownVideo(tmpTime_Unscaled_1s);
            Singleton<EventSaleManager>.Instance.UpdateEvent(tmpTime_Unscaled_1s);
            tmpTime_Unscaled_1s = 0;
        }
    }
}
