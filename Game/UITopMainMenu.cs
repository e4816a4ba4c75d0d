/*
 * Ticks the energy refill with elapsed seconds passed in by a caller. Below maxEnergy, a timer
 * counts down and adds one energy each time it expires; at the cap, the timer text is blanked. The
 * coin and diamond icons' positions are exposed for rewards to fly to.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's top bar: energy, one more every timeRecoverEnergy seconds until maxEnergy.
/// </summary>
public class UITopMainMenu : MonoBehaviour
{
    [SerializeField] private Text txtEnergy;
    [SerializeField] private Text txtTimeEnergy;
    [SerializeField] private int maxEnergy = 5;
    [SerializeField] private float timeRecoverEnergy = 600f;
    /// <summary>
    /// A value of -1 means no timer is running; the first tick below the cap starts a full period.
    /// </summary>
    private float timeEnergy = -1f;

    public void TimeCountDownEnergy(float time)
    {
        var profile = Singleton<GameManager>.Instance.profileUser;
        // At the cap timeEnergy is left as it is, so a partly run timer picks up where it stopped
        // once energy drops again.
        if (profile.GetEnergy() >= maxEnergy)
        {
            txtTimeEnergy.text = "";
        }
        else
        {
            if (timeEnergy < 0f) timeEnergy = timeRecoverEnergy;
            timeEnergy -= time;
            // With 600 s, 600 one-second ticks reach 0, add one energy and restart at 600. A
            // single tick longer than what is left still adds only one.
            if (timeEnergy <= 0f)
            {
                profile.AddEnergy(1);
                timeEnergy = timeRecoverEnergy;
            }
            var span = TimeSpan.FromSeconds(timeEnergy);
            txtTimeEnergy.text = Helper.FormatTime(span.Hours, span.Minutes, span.Seconds);
        }
        // Updated on every tick, so the count also reflects energy added elsewhere.
        txtEnergy.text = string.Format("{0}/{1}", profile.GetEnergy(), maxEnergy);
    }

    // Where won coins and diamonds fly to.
    [SerializeField] private Transform iconCoin;
    [SerializeField] private Transform iconDiamond;

    public Vector3 PosIconCoin()
    {
        return iconCoin.position;
    }

    public Vector3 PosIconDiamond()
    {
        return iconDiamond.position;
    }
}
