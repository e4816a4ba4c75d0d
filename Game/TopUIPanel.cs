using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The top of the level's screen: the pause button and panel, the dark cover and the countdown
/// back into play.
/// </summary>
public class TopUIPanel : MonoBehaviour
{
    public Button btnPause;
    public GameObject pausePanel;
    public Button btnResume;
    public Image imgPanelBG;
    public Text txtCountDown;

    private void Start()
    {
        btnPause.onClick.AddListener(Singleton<GameController>.Instance.PauseGame);
        btnResume.onClick.AddListener(Singleton<GameController>.Instance.ResumeGame);
    }

    public void ActiveBtnPause(bool isActive)
    {
        btnPause.gameObject.SetActive(isActive);
    }

    public void ShowPausePanel(bool isShow)
    {
        pausePanel.SetActive(isShow);
    }

    public void SetAlphaPanelBG(float alpha)
    {
        Color color = imgPanelBG.color;
        color.a = alpha;
        imgPanelBG.color = color;
    }

    /// <summary>Counts down from number - 1 to 1, a real second each.</summary>
    public IEnumerator SetUICountDown(int number)
    {
        txtCountDown.gameObject.SetActive(true);
        for (int i = number - 1; i > 0; i--)
        {
            txtCountDown.text = i.ToString();
            yield return StartCoroutine(Helper.WaitForRealSeconds(1f));
        }
        txtCountDown.gameObject.SetActive(false);
    }

    // A kill's score goes to the level's score.
    public void ShowScore(int score)
    {
        Singleton<GameController>.Instance.data.score.Value += score;
    }

    // The box icon, shown once a picked-up box has flown to it.
    public GameObject objBoxDevice;

    public void ActiveBoxDevice(bool isActive)
    {
        objBoxDevice.SetActive(isActive);
    }
}
