/*
 * Runs a revive offer with a countdown. Init, called when the panel is shown, resets the countdown
 * and decides whether the video option is available. CheckTimeShowPanel subtracts Time.deltaTime,
 * so it must be called every frame from elsewhere to advance the countdown. Paying diamonds or
 * watching an interstitial revives through GameController. Closing, or letting the timer run out,
 * leads to a call-for-backup panel or game over. A shared stop flag pauses the countdown during a
 * purchase, an ad or a no-internet dialog.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using AlroRex.Sdk.Services.Manager;
using SkyForce;

public class NeedBackupPanel : UICanvas {
    [SerializeField] private Button btnClose;
    [SerializeField] private Button btnContinueDiamond;
    [SerializeField] private Text txtNumberDiamond;
    [SerializeField] private Button btnContinueVideo;
    [SerializeField] private Text txtTime;
    [SerializeField] private Text txtRemainBackup;
    [SerializeField] private GameObject objDisableVideo;

    /// <summary>
    /// Seconds left on the countdown; the close and button thresholds (1, 1.3, 1.5, 1.7) are in
    /// this unit.
    /// </summary>
    private float timeShow;
    private bool isCountTimeStopped;

    private void Start() {
        btnClose.onClick.AddListener(OnClosePanel);
        btnContinueDiamond.onClick.AddListener(OnClickContinueByDiamond);
        btnContinueVideo.onClick.AddListener(OnClickContinueByVideo);
    }

    /// <summary>
    /// Paired with OnDisableCanvas, so the no-internet close event resumes the countdown only while
    /// the canvas is enabled.
    /// </summary>
    public override void OnEnableCanvas() {
        EventManager.Instance.AddListener<EventCloseNoEnternet>(OnClosePopupNoEnternet);
    }

    public override void OnDisableCanvas() {
        EventManager.Instance.RemoveListener<EventCloseNoEnternet>(OnClosePopupNoEnternet);
    }

    public override void Show(bool _isShown, bool isShowAnimation = false) {
        base.Show(_isShown, isShowAnimation);
        if (_isShown) {
            Init();
        }
    }

    protected virtual void Init() {
        objDisableVideo.SetActive(false);

        timeShow = Singleton<GameManager>.Instance.dataUI.timeBackup;
        txtTime.text = ((int) timeShow).ToString();
        SetStopCountTime(false);
        // Video is hidden once GameController disables it (a diamond revive sets this) or when no
        // interstitial is loaded for that position.
        if (Singleton<GameController>.Instance.isDisableVideo || !SdkManager.Instance.AdsManager.IsInterstitialLoaded(AdPosition.language_change)) {
            objDisableVideo.SetActive(true);
            btnContinueVideo.gameObject.SetActive(false);
        }
        else {
            btnContinueVideo.gameObject.SetActive(true);
        }
        // Remaining backups are max minus used, e.g. max 3 with 1 used shows "2/3".
        txtRemainBackup.text = string.Format("{0}/{1}", (Singleton<GameController>.Instance.numberBackupMax - Singleton<GameController>.Instance.numberBackup), Singleton<GameController>.Instance.numberBackupMax);
        // The price is indexed by backups already used, so the n-th revive costs spawn[n];
        // numberBackup must stay within that array.
        txtNumberDiamond.text = $"{ServerConfigManager.Instance.Config.genaralConfig.spawn[Singleton<GameController>.Instance.numberBackup]}";
    }

    public void CheckTimeShowPanel() {
        // The countdown bottoms out at 1, not 0, and this guard stops OnClosePanel from firing
        // again after it did.
        if (timeShow <= 1 || IsStopCountTime()) return;
        timeShow -= Time.deltaTime;
        if (timeShow <= 1.7f && !objDisableVideo.activeSelf) {
            objDisableVideo.SetActive(true);
        }
        // E.g. 1.05 minus a 0.1 frame gives 0.95, which is clamped to 1 and closes the panel once.
        if (timeShow <= 1) {
            timeShow = 1;
            OnClosePanel();
        }
        txtTime.text = $"{(int) (timeShow)}";
    }

    public virtual void OnClosePanel() {
        SetStopCountTime(true);
        Singleton<GameController>.Instance.uiController.ShowNeedBackupPanel(false);
        Singleton<GameController>.Instance.isVictory = false;
        // The remote flag allows one call-for-backup offer; once isCallback is set, closing goes
        // straight to game over.
        if (RocketRemoteConfig.GetConfig("need_for_back_up_ship").BooleanValue) {
            if (!Singleton<GameController>.Instance.isCallback) {
                Singleton<GameController>.Instance.uiController.ShowCallForBackupPanel(true);
            }
            else {
                Singleton<GameController>.Instance.GameOver();
            }
        }
        else {
            Singleton<GameController>.Instance.GameOver();
        }
        
        Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
    }

    protected virtual void OnClickContinueByDiamond() {
        // Taps in the last moments are ignored (diamond below 1.3 s, video below 1.5 s), so they
        // cannot race the auto-close.
        if (timeShow <= 1.3f) return;
        if (Singleton<GameManager>.Instance.profileUser.GetDiamond() >= (ServerConfigManager.Instance.Config.genaralConfig.spawn[Singleton<GameController>.Instance.numberBackup])) {
            // A negative amount deducts; the reason tag is "respawn_" plus the backup index plus
            // the mode name.
            Singleton<GameManager>.Instance.profileUser.AddDiamond(-ServerConfigManager.Instance.Config.genaralConfig.spawn[Singleton<GameController>.Instance.numberBackup],
                $"respawn_{Singleton<GameController>.Instance.numberBackup}{(TypeMode) ((byte) Singleton<GameManager>.Instance.profileUser.GetCurrentModeSelect())}", false);
            Singleton<GameController>.Instance.isReviveByDiamond = true;
            // Blocks the video option on the next Init after a diamond revive.
            Singleton<GameController>.Instance.isDisableVideo = true;
            // Incremented after charging, so the next revive reads the next price.
            Singleton<GameController>.Instance.numberBackup++;
            if (Singleton<GameManager>.Instance.profileUser.GetCurrentGameModeSelect() == GameMode.Endless) {
                Singleton<PlayerDataManager>.Instance.SetNumberBackupEndless(Singleton<GameController>.Instance.numberBackup);
            }

            Singleton<GameController>.Instance.uiController.ShowNeedBackupPanel(false);
            Singleton<GameController>.Instance.fsmController.ChangeState(GameState.PrepareRevive);
        }
        else {
            // Shortfall shown to the player, e.g. price 50 with 30 owned gives 20.
            int diamond = ServerConfigManager.Instance.Config.genaralConfig.spawn[Singleton<GameController>.Instance.numberBackup] -
                          Singleton<GameManager>.Instance.profileUser.GetDiamond();
            Singleton<GameController>.Instance.uiController.ShowNotEnoughDiamondsPanel(true, diamond);
        }
        // The countdown also stops when diamonds are short, leaving the not-enough panel to run
        // without the timer closing this one.
        SetStopCountTime(true);
        Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
    }

    protected virtual void OnClickContinueByVideo() {
        if (timeShow <= 1.5f) return;
        Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
        SetStopCountTime(true);
        objDisableVideo.SetActive(true);
        // The timer is already stopped, so an offline tap freezes the countdown until
        // EventCloseNoEnternet resumes it.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            SingletonUIPopup<DialogBehaviour>.Instance.ShowDialog(TypeTitlePopup.Error, TypeContentPopup.Network, TypeButtonPopup.Blue, 99);
            return;
        }

        if (Singleton<GameController>.Instance.numberBackup == 0) {
            Singleton<GameController>.Instance.isWatchVideoFirst = true;
        }

        Singleton<GameController>.Instance.typeRewardVideoIngame = TypeRewardVideoIngame.Rivive;
        // The lambda restarts the countdown; the reward itself goes through
        // GameController.OnAdReward with the Rivive reward type set above.
        SdkManager.Instance.AdsManager.ShowInterstitial(AdPosition.language_change, null, () => {
            SetStopCountTime(false);
        }, null, Singleton<GameController>.Instance.OnAdReward);
    }

    public void SetStopCountTime(bool isStop) {
        isCountTimeStopped = isStop;
    }

    protected bool IsStopCountTime() {
        return isCountTimeStopped;
    }

    /// <summary>
    /// Resumes the countdown that the offline branch of OnClickContinueByVideo stopped.
    /// </summary>
    private void OnClosePopupNoEnternet(EventCloseNoEnternet data) {
        SetStopCountTime(false);
    }
}
