/*
 * War-mode victory screen. On Start it credits the match coins, updates the best score for the
 * mode and lets each reward entry grant its prize. It then adds the skin bonus, shows the totals
 * and reveals the stars and the group through a timed coroutine. While the screen is up,
 * GameController.noBackHome stays true until Update clears it after about five seconds. The home
 * button returns the player to the lobby in PvP war mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class War_VictoryPanel : MonoBehaviour
{
    [SerializeField] private Button btnHome;
    [SerializeField] private Text txtBestScore;
    [SerializeField] private Text txtCurrentScore;
    [SerializeField] private Text txtCurrentCoin;
    [SerializeField] private List<War_RewardVictory> listElementRewad;
    [SerializeField] private GameObject objGroup;
    [SerializeField] private Animator animatorStar;

    public Transform transCoin;

    private int countScore;
    private int amountScore;
    private int amountCoin;
    private int tmpCoin;
    private int numStarMode;
    private bool isStartAniScore;
    private bool isStartAniCoin;
    private int ratio = 15;

    private int bestScore;
    /// <summary>
    /// Seconds since noBackHome was set; Update resets it once it passes 5.
    /// </summary>
    private float timeNoBackHome;

    private void Start ()
    {
        btnHome.onClick.AddListener(OnClickBtnHome);
        Show(true);
    }

    public void Show(bool _isShown)
    {
        if (_isShown)
        {
            timeNoBackHome = 0;
            // Set before SetInfo and the reveal start, so the whole sequence runs under the flag.
            Singleton<GameController>.Instance.noBackHome = true;
            SetInfo();
            StartCoroutine(ShowTitleAndStar());
        }
    }

    private void CheckShowRate()
    {
        if (Singleton<GameManager>.Instance.profileUser.GetCurrentLevelSelect() == 5 && PlayerPrefs.GetInt("RateGameLvl4", 0) == 0)
        {
            PlayerPrefs.SetInt("RateGameLvl4",1);
            Singleton<GameManager>.Instance.isShowRateGame = true;
        }
        if (Singleton<GameManager>.Instance.profileUser.GetCurrentLevelSelect() == 7 && PlayerPrefs.GetInt("RateGameLvl7", 0) == 0)
        {
            PlayerPrefs.SetInt("RateGameLvl7", 1);
            Singleton<GameManager>.Instance.isShowRateGame = true;
        }
    }

    private void SetInfo()
    {
        // Must run before the reward entries and the skin bonus add to data.coin. Those additions
        // are credited by their own AddCoin calls, so crediting data.coin later would count them
        // twice.
        Singleton<GameManager>.Instance.profileUser.AddCoin(Singleton<GameController>.Instance.data.coin, Analytics.WIN);

        // The game mode, cast to byte, keys the stored best score.
        bestScore = Singleton<PlayerDataManager>.Instance.GetBestScore((byte)Singleton<GameManager>.Instance.profileUser.GetCurrentGameModeSelect());
        // Keeps the higher value: a stored best of 800 and a score of 950 save 950.
        bestScore = bestScore > Singleton<GameController>.Instance.data.score.Value ? bestScore : Singleton<GameController>.Instance.data.score.Value;
        Singleton<PlayerDataManager>.Instance.SaveBestScore((byte)Singleton<GameManager>.Instance.profileUser.GetCurrentGameModeSelect(), bestScore);

        txtBestScore.text = bestScore.ToString();
        txtCurrentScore.text = Singleton<GameController>.Instance.data.score.ToString();
        
        // A Coin entry adds the zone coins, with their own skin bonus, to data.coin here, so the
        // skin bonus below is computed on the match coins alone.
        int matchCoin = Singleton<GameController>.Instance.data.coin;
        for (int i = 0; i < listElementRewad.Count; i++)
        {
            listElementRewad[i].SetInfo();
        }
        
        // 10% skin bonus on the match coins, truncated, is credited and added to data.coin: 105
        // match coins give 10 more.
        if(Singleton<GameController>.Instance.shipController.idSkin > 0)
        {
            Singleton<GameManager>.Instance.profileUser.AddCoin((int)(matchCoin * 0.1f), "skin_ship");
            Singleton<GameController>.Instance.data.coin += (int)(matchCoin * 0.1f);
        }

        txtCurrentCoin.text = string.Format("+{0}", Singleton<GameController>.Instance.data.coin);
        tmpCoin = Singleton<GameController>.Instance.data.coin;
    }

    protected void Update()
    {
        if (Singleton<GameController>.Instance.noBackHome)
        {
            // Time.deltaTime follows Time.timeScale, so the timer stops while the game is paused
            // at scale 0.
            timeNoBackHome += Time.deltaTime;
            if (timeNoBackHome > 5)
            {
                timeNoBackHome = 0;
                Singleton<GameController>.Instance.noBackHome = false;
            }
        }
    }

    void OnClickBtnHome()
    {
        // Set before the load so the lobby mode is already in place when scene 1 begins.
        Singleton<GameManager>.Instance.typeModeLobby = SkyForce.TypeModeLobby.PVPWar;
        Singleton<LoadingManager>.Instance.LoadLevelAsync(1, true);
        Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
    }

    /// <summary>
    /// Stars animate after 1s, the group appears 0.5s later, and GameManager.isNoBack clears 0.5s
    /// after that, about 2s in all.
    /// </summary>
    private IEnumerator ShowTitleAndStar()
    {
        yield return new WaitForSeconds(1f);
        animatorStar.enabled = true;
        yield return new WaitForSeconds(0.5f);
        objGroup.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Singleton<GameManager>.Instance.isNoBack = false;
    }
}
