using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's panels: the top panel, the backup offer, the call for backup and the shortage of
/// diamonds.
/// </summary>
public class UIController : MonoBehaviour
{
    public TopUIPanel topUIPanel;
    public NeedBackupPanel needBackupPanel;
    public GameObject callForBackupPanel;
    public GameObject notEnoughDiamondsPanel;
    public Text txtNotEnoughDiamonds;

    private void Update()
    {
        if (needBackupPanel.isShow)
        {
            needBackupPanel.CheckTimeShowPanel();
        }
    }

    public void ShowNeedBackupPanel(bool isShow)
    {
        needBackupPanel.Show(isShow);
    }

    public void ShowCallForBackupPanel(bool isShow)
    {
        callForBackupPanel.SetActive(isShow);
    }

    /// <summary>Tells how many diamonds are missing.</summary>
    public void ShowNotEnoughDiamondsPanel(bool isShow, int diamond)
    {
        notEnoughDiamondsPanel.SetActive(isShow);
        txtNotEnoughDiamonds.text = diamond.ToString();
    }

    // The mission's progress.
    public UIMissionIngame uiMissionIngame;
}
