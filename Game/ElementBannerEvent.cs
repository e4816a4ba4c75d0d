/*
 * Shows an event banner whose image and countdown text follow the event's state in
 * EventGameManager's active events. The click action is bound on every call. While the event is
 * upcoming or running, coroutines keep the countdown text updated and call Init again once the
 * state moves on, so the banner goes from upcoming to running to ended on its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElementBannerEvent : MonoBehaviour
{
    [Header("Banner Event")]
    public Image BannerImg;

    [Header("Text thời gian đếm ngược")]
    public Text timeTxt;

    [Header("Button Show Event")]
    public Button buttonShowEvent;

    public TypeEventGame typeEvent;

    public void Init(StateEvenGame state, TypeEventGame typeEvent, Sprite iconBanner, UnityEngine.Events.UnityAction action, Sprite iconBannerDisable = null)
    {
        this.typeEvent = typeEvent;
        var timeTo = string.Empty;
        // Init calls itself on each state change, so old listeners are cleared first to keep the
        // click action bound only once.
        buttonShowEvent.onClick.RemoveAllListeners();
        buttonShowEvent.onClick.AddListener(() => action());
        var ea = EventGameManager.Instance.eventsActive[typeEvent];
        if (ea.state == StateEvenGame.InComming)
        {
            BannerImg.sprite = iconBanner;
            StartCoroutine(Helper.StartThread(() =>
            {
                TimeManager.ShowTimeOnlyDay(ref timeTo, (long)ea.timeLeftEndEvent);
                timeTxt.text = "Comming: " + timeTo;
            }, () => ea.state == StateEvenGame.Activing, null, 1f));
            StartCoroutine(Helper.StartAction(() =>
            {
                Init(state, typeEvent, iconBanner, action, iconBannerDisable);
            }, () => ea.state == StateEvenGame.Activing));
        }
        else if (ea.state == StateEvenGame.Activing)
        {
            BannerImg.sprite = iconBanner;
            StartCoroutine(Helper.StartThread(() =>
            {
                TimeManager.ShowTimeOnlyDay(ref timeTo, (long)ea.timeLeftEndEvent);
                timeTxt.text = "End In: " + timeTo;
            }, () => ea.state == StateEvenGame.End, null, 1f));
            StartCoroutine(Helper.StartAction(() =>
            {
                Init(state, typeEvent, iconBanner, action, iconBannerDisable);
            }, () => ea.state == StateEvenGame.End));
        }
        else if (ea.state == StateEvenGame.End)
        {
            // Falls back to the optional disabled sprite, which is null when the caller gave none.
            BannerImg.sprite = iconBannerDisable;
            timeTxt.text = "Ended";
        }
    }

}
