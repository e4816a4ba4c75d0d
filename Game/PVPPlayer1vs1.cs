using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One pilot's panel on the 1v1 match canvas: name, flag, score, its side of the score bar, HP,
/// the item it ate and its shields.
/// </summary>
public class PVPPlayer1vs1 : MonoBehaviour
{
    [SerializeField] private Text txtName;
    [SerializeField] private Text txtScore;
    [SerializeField] private FlagLoader flag;
    [SerializeField] private Image imgScoreBar;
    [SerializeField] private Image imgHp;
    [SerializeField] private GameObject objLight;
    [SerializeField] private Image imgItem;
    [SerializeField] private Sprite[] sprItems;
    [SerializeField] private GameObject objShield;
    [SerializeField] private Text txtShield;

    public void setPlayerInfo(PlayerInfo info, bool isOpponent)
    {
        txtName.text = info.name;
        flag.LoadFlag(string.IsNullOrEmpty(info.countryCode) ? "unknown" : info.countryCode);
        setScore(info.score);
        SetHp(info.hp);
    }

    public void setScore(int score)
    {
        txtScore.text = score.ToString();
    }

    public void setScoreBar(float value)
    {
        imgScoreBar.fillAmount = value;
    }

    public void SetHp(float hp)
    {
        imgHp.fillAmount = hp;
    }

    public void SetLightActive(bool isActive)
    {
        objLight.SetActive(isActive);
    }

    /// <summary>Shows the item eaten for the given seconds.</summary>
    public void SetItem(TypeItem type, float time)
    {
        imgItem.sprite = sprItems[(int)type];
        imgItem.gameObject.SetActive(true);
        CancelInvoke("HideItem");
        Invoke("HideItem", time);
    }

    private void HideItem()
    {
        imgItem.gameObject.SetActive(false);
    }

    public void DisableShield()
    {
        objShield.SetActive(false);
    }

    public void SetNumberShield(int n)
    {
        objShield.SetActive(n > 0);
        txtShield.text = n.ToString();
    }
}
