/*
 * Chest shop popup that sells single chests, batches of up to ten, and a special chest paid for
 * with 20 keys. The single-chest button is in one of three modes, checked in this order: free
 * while free openings remain, an ad (or an automatic open for VIP Star7 and above) once the
 * cooldown is over, and otherwise a diamond price. The cooldown is a count of seconds in
 * tmpTimeResetVideo, seeded by GetTimeVideo from the saved time of the last ad open and lowered
 * once a second from Update. RefreshChest reads priceOneChest, which Start creates, so it relies
 * on Start having run.
 */
using AlroRex.Sdk.Services.Manager;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIChestController : UIPopup
{
    public Sprite sprRewardSpecial;
    public Sprite sprACE;
    public Button btnBack;
    public Button btnDroprate;
    public Button btnOneChest;
    public Button btnTenChest;
    public Button btnSpecialChest;
    public Button btnInfoSpecialChest;
    public Image imgBtnOneChest;
    public Image imgProgressKeyChest;
    public Text txtProgressKeyChest;
    public Text txtFreeOneChest;
    public Text txtTimeVideo;
    public Text txtPriceOneChest;
    public Text txtPriceTenChest;
    public Text txtNumChest;
    public Text txtNumChest_;
    public GameObject gFree_OneChest;
    public GameObject gVideo_OneChest;
    public GameObject gVideoAutoOpen_OneChest;
    public GameObject gDiamond_OneChest;
    public GameObject gDroprate;
    public GameObject gEnoughKey;
    public GameObject gNotEnoughKey;
    public Image imgRewardSpecial;
    public ElementPopupInfo infoRewardSpecial;
    public ItemChestController itemChestController;

    private float timeResetVideo = 7200f;                   // 2 hours watch video
    private bool isWaitingWatchVideoAds = true;             // Is is waiting video ?
    /// <summary>
    /// _time gathers unscaled seconds between countdown ticks; tmpTimeResetVideo holds the seconds
    /// left until the ad option returns.
    /// </summary>
    private float _time;
    private float tmpTimeResetVideo;
    private TimeSpan timeSpan;

    private IntProfile priceOneChest;                       // Price of one chest (diamond)
    private bool isFreeOneChest = true;                     // is free open chest ?
    private int numTenChest;                                 // can buy > 10 ? 10 : numbercanbuy

    private void Start()
    {
        // The remote config value replaces the field's initial 7200 seconds, so the cooldown
        // length comes from config at start.
        timeResetVideo = RocketRemoteConfig.GetConfig("TimeResetVideo_Chest").LongValue;
        // Base price of one chest; every price shown or charged goes through Helper.GetPriceChest
        // on this value.
        priceOneChest = new IntProfile(30);

        btnOneChest.onClick.AddListener(BuyOneChest);
        btnTenChest.onClick.AddListener(BuyTenChest);
        btnSpecialChest.onClick.AddListener(BuySpecialChest);

        btnInfoSpecialChest.onClick.AddListener(OpenDropRate);
        btnDroprate.onClick.AddListener(OpenDropRate);
        btnBack.onClick.AddListener(Back);

        // InitInfo runs after the listeners and the price exist, because RefreshChest reads
        // priceOneChest.
        InitInfo();
    }
    public override void Show(bool _isShown, bool isShowAnimation = false)
    {
        if (_isShown == true)
        {
            // Each show recomputes the batch size and the single-chest mode from the current
            // diamonds and free count.
            RefreshChest();
            if (!isWaitingWatchVideoAds)
            {
                txtTimeVideo.text = Localization.Get("lb_watchvideoopenchest_Open");
            }
        }
        base.Show(_isShown, isShowAnimation);
        itemChestController.isActive = _isShown;
    }

    public void RefreshChest()
    {
        // The batch size is computed first so the ten-chest texts match the current diamond total.
        GetMaxChestCanBuy();
        CheckStatusOneChest();
        txtPriceOneChest.text = Helper.GetPriceChest(priceOneChest.Value).ToString();
        // Swaps the special reward picture and info type between the ACE badge and the fragment,
        // based on the lobby chest data.
        if (Singleton<UIMainMenuController>.Instance.dataLobby.uiChestData.CheckChangeRewardSpecials())
        {
            imgRewardSpecial.sprite = sprACE;
            infoRewardSpecial.typeItem = TypeTitleInfo.ACE_BADGE;
        }
        else
        {
            imgRewardSpecial.sprite = sprRewardSpecial;
            infoRewardSpecial.typeItem = TypeTitleInfo.Frag_VU;
        }
    }

    private void InitInfo()
    {
        RefreshChest();
        UpdateUIKeyChest();
        // The cooldown is read from storage only while waiting; the flag starts true, so the first
        // InitInfo always reads it.
        if (isWaitingWatchVideoAds)
        {
            GetTimeVideo();
        }
        // Runs again after GetTimeVideo because GetTimeVideo may have cleared the waiting flag,
        // and the button mode has to follow it.
        CheckStatusOneChest();
    }

    private void GetTimeVideo()
    {
        string time = Singleton<PlayerDataManager>.Instance.GetTimeShowVideoOpenChestRare();
        // An empty saved time is treated as no cooldown, so the ad option is available at once.
        if (string.IsNullOrEmpty(time))
        {
            isWaitingWatchVideoAds = false;
            txtTimeVideo.text = Localization.Get("lb_watchvideoopenchest_Open");
        }
        else
        {
            // Helper.GetSeconds turns the saved time string into seconds that are compared with
            // the cooldown length.
            tmpTimeResetVideo = Helper.GetSeconds(time);

            if (tmpTimeResetVideo >= timeResetVideo)
            {
                isWaitingWatchVideoAds = false;
                tmpTimeResetVideo = timeResetVideo;
                txtTimeVideo.text = Localization.Get("lb_watchvideoopenchest_Open");
            }

            else
            {
                // Example: a cooldown of 7200 and 1800 from the saved time leave 5400 seconds,
                // which is 1 h 30 min, so the hours-and-minutes format is used; under one hour,
                // minutes and seconds are shown.
                tmpTimeResetVideo = timeResetVideo - tmpTimeResetVideo;
                timeSpan = TimeSpan.FromSeconds(tmpTimeResetVideo);
                if (timeSpan.Hours > 0)
                {
                    txtTimeVideo.text = String.Format(Localization.Get("lb_watchvideoopenchest_Wait"), Helper.FormatTimeIgnorSecond(timeSpan.Hours, timeSpan.Minutes, true));
                }
                else
                {
                    txtTimeVideo.text = String.Format(Localization.Get("lb_watchvideoopenchest_Wait"), Helper.FormatTime(timeSpan.Minutes, timeSpan.Seconds, true));
                }
            }
        }
    }
    public void UpdateUIKeyChest()
    {
        // The special chest needs 20 keys; at or above that the enough-key group replaces the
        // progress bar.
        if (Singleton<GameManager>.Instance.profileUser.GetNumKeyChest() >= 20)
        {
            gEnoughKey.SetActive(true);
            gNotEnoughKey.SetActive(false);
        }
        else
        {
            gEnoughKey.SetActive(false);
            gNotEnoughKey.SetActive(true);
            txtProgressKeyChest.text = string.Format("{0}/{1}", Singleton<GameManager>.Instance.profileUser.GetNumKeyChest(), 20);
            // Dividing by 20f avoids integer division; for example, 5 keys give a fill of 0.25 and
            // the text 5/20.
            imgProgressKeyChest.fillAmount = Singleton<GameManager>.Instance.profileUser.GetNumKeyChest() / 20f;
        }
    }

    private void TimeCountDownVideo()
    {
        if (isWaitingWatchVideoAds)
        {
            // Unscaled time keeps the countdown running when the game's time scale is zero.
            _time += Time.unscaledDeltaTime;
            if (_time >= 1)
            {
                // The whole gathered amount is subtracted, so frame overshoot is not lost: 1.02 s
                // gathered takes 1.02 off the remaining seconds.
                tmpTimeResetVideo -= _time;
                timeSpan = TimeSpan.FromSeconds(tmpTimeResetVideo);
                if (timeSpan.Hours > 0)
                {
                    txtTimeVideo.text = String.Format(Localization.Get("lb_watchvideoopenchest_Wait"), Helper.FormatTimeIgnorSecond(timeSpan.Hours, timeSpan.Minutes, true));
                }
                else
                {
                    txtTimeVideo.text = String.Format(Localization.Get("lb_watchvideoopenchest_Wait"), Helper.FormatTime(timeSpan.Minutes, timeSpan.Seconds, true));
                }

                // When the countdown ends the button is rebuilt for the ad mode.
                if (tmpTimeResetVideo <= 0)
                {
                    isWaitingWatchVideoAds = false;
                    tmpTimeResetVideo = timeResetVideo;
                    txtTimeVideo.text = Localization.Get("lb_watchvideoopenchest_Open");
                    CheckStatusOneChest();
                }
                _time = 0;
            }
        }
    }

    public void CheckStatusOneChest()
    {
        // All four mode groups are hidden first so only the one chosen below ends up active.
        HideAllStatusOneChest();
        isFreeOneChest = ChechFreeOneChest();
        if (isFreeOneChest)
        {
            // Sprite indices 0, 5 and 2 of dataUI.listSpriteButton give the button look for the
            // free, ad and diamond modes.
            imgBtnOneChest.sprite = Singleton<GameManager>.Instance.dataUI.listSpriteButton[0];
            // The top menu chest notification is on for the free and ad modes and off for the
            // diamond mode.
            Singleton<UIMainMenuController>.Instance.topUIMenuPanel.SetActiveNotiChest(true, false);

        }
        else if (!isWaitingWatchVideoAds)
        {
            Singleton<UIMainMenuController>.Instance.topUIMenuPanel.SetActiveNotiChest(true, true);
            // VIP Star7 and above get the auto-open group instead of the video group; both use the
            // ad sprite.
            if (Singleton<GameManager>.Instance.profileUser.GetTypeVip() >= TypeVip.Star7)
            {
                gVideoAutoOpen_OneChest.SetActive(true);
                imgBtnOneChest.sprite = Singleton<GameManager>.Instance.dataUI.listSpriteButton[5];
            }
            else
            {
                gVideo_OneChest.SetActive(true);
                imgBtnOneChest.sprite = Singleton<GameManager>.Instance.dataUI.listSpriteButton[5];
            }
        }
        else
        {
            gDiamond_OneChest.SetActive(true);
            imgBtnOneChest.sprite = Singleton<GameManager>.Instance.dataUI.listSpriteButton[2];
            Singleton<UIMainMenuController>.Instance.topUIMenuPanel.SetActiveNotiChest(false, false);
        }
    }

    private bool ChechFreeOneChest()
    {
        var freechest = Singleton<GameManager>.Instance.profileUser.GetQuantityFreeOpenChest((int)ChestType.ShopChest);
        // This check also shows the free group and its count label, so the groups must be hidden
        // before it runs, as CheckStatusOneChest does.
        if (freechest > 0)
        {
            isFreeOneChest = true;
            gFree_OneChest.SetActive(true);
            txtFreeOneChest.text = string.Format(Localization.Get("lb_free") + " (x{0})", freechest);

            return true;
        }
        else
        {
            return false;
        }
    }

    private void HideAllStatusOneChest()
    {
        gFree_OneChest.SetActive(false);
        gVideo_OneChest.SetActive(false);
        gVideoAutoOpen_OneChest.SetActive(false);
        gDiamond_OneChest.SetActive(false);
    }

    private void BuyOneChest()
    {
        Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
        // The flags set by the last CheckStatusOneChest decide what a tap costs, in the same
        // order: free, ad, then diamonds.
        if (isFreeOneChest)
        {
            // One free opening is used by passing -1, and the mode is rechecked before the chest
            // panel opens.
            Singleton<GameManager>.Instance.profileUser.SetQuantityFreeOpenChest((int)ChestType.ShopChest, -1);
            CheckStatusOneChest();
            OpenOneChest(1, TypeSpin.ONE_CHEST);
        }
        else if (!isWaitingWatchVideoAds)
        {
            if (Singleton<GameManager>.Instance.profileUser.GetTypeVip() >= TypeVip.Star7)
            {
                // VIP Star7 and above skip the interstitial: the time is saved, the countdown
                // restarts from it, and the chest opens at once.
                Singleton<PlayerDataManager>.Instance.SaveTimeShowVideoOpenChestRare(DateTime.Now.ToString());
                // GetTimeVideo runs before the flag is set to true so that it seeds
                // tmpTimeResetVideo from the time just saved.
                GetTimeVideo();
                isWaitingWatchVideoAds = true;
                CheckStatusOneChest();
                OpenOneChest(1, TypeSpin.ONE_CHEST);
            }
            else
            {
                // Without a loaded interstitial in ad slot 5, a network attention dialog is shown
                // and nothing is saved or opened.
                if (!SdkManager.Instance.AdsManager.IsInterstitialLoaded(5))
                {
                    DialogAttentionController.Instance.ShowDialog(TypeTitlePopup.Attention, TypeContentPopup.Network, TypeButtonPopup.Blue, 99);
                    return;
                }
                // The time is saved before the ad is shown; setting the waiting flag and opening
                // the chest wait for the last callback argument.
                Singleton<PlayerDataManager>.Instance.SaveTimeShowVideoOpenChestRare(DateTime.Now.ToString());
                GetTimeVideo();
                SdkManager.Instance.AdsManager.ShowInterstitial(5, null, null, null, (int idAds) =>
                {
                    isWaitingWatchVideoAds = true;
                    CheckStatusOneChest();
                    OpenOneChest(1, TypeSpin.ONE_CHEST);

                });
            }
        }
        else
        {
            // Diamond mode charges the displayed price only when the balance covers it; otherwise
            // the not-enough-diamonds panel opens.
            if (Singleton<GameManager>.Instance.profileUser.GetDiamond() >= Helper.GetPriceChest(priceOneChest.Value))
            {
                Singleton<GameManager>.Instance.profileUser.AddDiamond(-Helper.GetPriceChest(priceOneChest.Value), Analytics.TREASURE, false);
                OpenOneChest(1, TypeSpin.ONE_CHEST); ;
            }
            else
            {
                Singleton<UIMainMenuController>.Instance.ShowNotEnoughResourcesPanel(true, SkyForce.TypeNotEnough.Diamond);
            }
        }
    }

    private void BuyTenChest()
    {
        Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
        // The batch size is recomputed at tap time, so the charge matches the current balance and
        // not the last shown value.
        GetMaxChestCanBuy();
        if (Singleton<GameManager>.Instance.profileUser.GetDiamond() >= Helper.GetPriceChest(priceOneChest.Value) * numTenChest)
        {
            Singleton<GameManager>.Instance.profileUser.AddDiamond(-Helper.GetPriceChest(priceOneChest.Value) * numTenChest, Analytics.TREASURE, false);
            OpenOneChest(numTenChest, TypeSpin.TEN_CHEST);
        }
        else
        {
            Singleton<UIMainMenuController>.Instance.ShowNotEnoughResourcesPanel(true, SkyForce.TypeNotEnough.Diamond);
        }
    }

    public void GetMaxChestCanBuy()
    {
        // Integer division gives how many whole chests the balance pays for.
        var numberChestCanBuy = Singleton<GameManager>.Instance.profileUser.GetDiamond() / Helper.GetPriceChest(priceOneChest.Value);
        // Only counts from 2 to 9 are used as they are; 0, 1 and anything from 10 up give 10.
        // Example: if the price is 30, 100 diamonds give 3 chests for 90, while 20 diamonds give 0
        // and so 10, which BuyTenChest then rejects with the not-enough panel.
        if (numberChestCanBuy > 1 && numberChestCanBuy < 10)
        {
            numTenChest = numberChestCanBuy;
        }
        else
        {
            numTenChest = 10;
        }
        txtNumChest.text = "x" + numTenChest;
        txtNumChest_.text = string.Format(Localization.Get("lb_open_x"), numTenChest);
        txtPriceTenChest.text = (Helper.GetPriceChest(priceOneChest.Value) * numTenChest).ToString();
    }

    private void BuySpecialChest()
    {
        Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");

        // Opens the chest first and then takes 20 keys; the button shows only at 20 keys (gEnoughKey).
        OpenOneChest(1, TypeSpin.SPECIAL_CHEST);

        // UpdateUIKeyChest then switches the view back to the progress bar when fewer than 20 keys
        // remain.
        Singleton<GameManager>.Instance.profileUser.AddKeyChest(-20);
        UpdateUIKeyChest();
    }

    private void OpenOneChest(int count, TypeSpin typeSpin)
    {
        // The batch size is recomputed after each purchase because the diamond balance may have
        // changed.
        GetMaxChestCanBuy();
        Singleton<UIMainMenuController>.Instance.ShowPanelGiftChestNew(count, typeSpin);

    }

    private void OpenDropRate()
    {
        Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
        // The same drop-rate panel serves both the special chest info button and the drop-rate
        // button.
        gDroprate.SetActive(true);
    }

    private void Back()
    {
        Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
        Singleton<UIMainMenuController>.Instance.ClosePanelChest();
    }

    private void Update()
    {
        // Update drives only the ad cooldown countdown; every other change comes from button taps
        // and Show.
        TimeCountDownVideo();
    }
}
