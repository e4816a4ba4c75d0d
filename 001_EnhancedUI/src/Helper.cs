using System;
using UnityEngine.UI;

/// <summary>
/// Shared helpers of the game's scripts.
/// </summary>
public class Helper
{
    /// <summary>
    /// The button plays the click sound, then runs the action.
    /// </summary>
    public static void AddListenerWithSound(Button button, Action action)
    {
        button.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
            action();
        });
    }
}
