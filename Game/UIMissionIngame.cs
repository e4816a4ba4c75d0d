using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's mission on screen: how far the player is in it (e.g. the enemies killed).
/// </summary>
public class UIMissionIngame : MonoBehaviour
{
    public Text txtMission;

    public void ShowMission(TypeUIMission type, int number)
    {
        txtMission.text = number.ToString();
    }
}
