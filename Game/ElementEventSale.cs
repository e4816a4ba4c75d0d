/*
 * Drives one event-sale entry in the UI: fills its description and discount label, shows or hides
 * it while recording that state, and picks sprites by whether the event is still upcoming.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElementEventSale : MonoBehaviour
{
    public bool        isComingSoon; //sự kiện chưa diễn ra
    public Image       iconEvent;
    public Image       bgEvent;
    public Button      btnEvent;
    public Text        timeEnd;
    public Text        txtDes;
    public Text        txtNoti;
    public bool        isActive;

    public void InitDes(int discount, string name)
    {
        txtDes.text  = string.Format(Localization.Get("lb_EventSale"), discount, name);
        // Negating the discount turns 20 into the label -20%.
        txtNoti.text = -discount + "%";
    }

    public void ActiveEvent(bool isShow)
    {
        gameObject.SetActive(isShow);
        isActive = isShow;
    }

    public void SetInfo(InfoElementEvent info)
    {
        // Upcoming events get only the off icon, and the background keeps whatever sprite it
        // already had.
        if (isComingSoon)
        {
            iconEvent.sprite = info.iconEventOff;
            iconEvent.SetNativeSize();
        }
        else
        {
            iconEvent.sprite = info.iconEvent;
            bgEvent.sprite   = info.bgEvent;

            iconEvent.SetNativeSize();
        }
    }
}
