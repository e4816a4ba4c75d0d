/*
 * Popup that shows a tip, a level and a gift sprite for a given level and type, and counts down a
 * reset timer while it is open. Show loads the remaining seconds from Helper.TotalTimeReset and
 * starts the countdown. Update then takes off one second for each full second of unscaled time and
 * redraws the time as hours, minutes and seconds. Closing is routed through UIMainMenuController.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupInfoFragShip : UIPopup
{
    [SerializeField] private Image imgFragShip;
    [SerializeField] private Text txtTip;
    [SerializeField] private Text txtLevel;
    [SerializeField] private Text txtTimeReset;
    [SerializeField] private Button btnClose;

    private bool isCoutdown;
    private float totalTimeReset;
    private float _time = 0f;
    private TimeSpan timeSpanCountDown;

    void Start()
    {
        btnClose.onClick.AddListener(OnClickBtnClose);
    }

    protected override void Update()
    {
        base.Update();
        if (!isShow || !isCoutdown) return;
        // Unscaled time keeps the countdown running even when the time scale is changed, for
        // example set to 0 for a pause.
        _time += Time.unscaledDeltaTime;
        if (_time >= 1f)
        {
            totalTimeReset -= 1;
            // Clamping at zero keeps the displayed time from going negative when the reset fires.
            if (totalTimeReset <= 0f)
            {
                totalTimeReset = 0f;
                Helper.ResetReceiveFragShip();
            }
            timeSpanCountDown = TimeSpan.FromSeconds(totalTimeReset);
            txtTimeReset.text = Helper.FormatTime(timeSpanCountDown.Hours, timeSpanCountDown.Minutes, timeSpanCountDown.Seconds);
            _time = 0f;
        }
    }

    public override void Show(bool _isShown, bool isShowAnimation = false)
    {
        base.Show(_isShown, isShowAnimation);
        // isShow is set by base.Show, so the timer is only reloaded when the popup opens. While it
        // is hidden, Update returns early.
        if (isShow)
        {
            totalTimeReset = Helper.TotalTimeReset();
            isCoutdown = true;
        }
    }

    public void SetLayout(int level, int type)
    {
        txtTip.text = string.Format(Localization.Get("lb_des_tip_frag_ship"), level);
        txtLevel.text = string.Format(Localization.Get("tit_level_"), level);
        // The type value indexes the pooler's gift sprite list directly.
        imgFragShip.sprite = Singleton<GameManager>.Instance.objectPooler.listSpriteGift[type];
    }

    private void OnClickBtnClose()
    {
        Singleton<UIMainMenuController>.Instance.ShowPopupInfoFragShip(false, 0, 0);
    }
}
