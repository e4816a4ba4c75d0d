/*
 * Singleton in-game UI that wires the tap-to-start and replay buttons, starts play through the
 * game state machine, reloads the GamePlay scene on replay and picks the end panel.
 */
using UnityEngine;
using SkyForce;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Singleton("UIIngame", false)]
public class UIIngame : Singleton<UIIngame>
{
    public Button btTapToStart;
    public UIWinController uiWinController;
    public War_VictoryPanel war_VictoryPanel;

    void Start()
    {
        InitUI();
    }

    public void InitUI()
    {
        btTapToStart.onClick.AddListener(TapToStart);
        uiWinController.Init();
    }

    public void TapToStart()
    {
        Singleton<GameController>.Instance.fsmController.ChangeState(GameState.InGame);
        btTapToStart.gameObject.SetActive(false);
    }

    public void Replay()
    {
        SceneManager.LoadScene("GamePlay");
    }

    public void ShowUIWin()
    {
        // PVP_War shows the war victory panel instead, and ShowUILose reuses the win panel for
        // losses.
        if (Singleton<GameManager>.Instance.profileUser.GetCurrentGameModeSelect() == GameMode.PVP_War)
        {
            war_VictoryPanel.gameObject.SetActive(true);
            return;
        }
        uiWinController.gameObject.SetActive(true);
    }

    public void ShowUILose()
    {
        uiWinController.gameObject.SetActive(true);
    }
}
