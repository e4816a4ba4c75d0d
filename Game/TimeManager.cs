using System;

/// <summary>
/// Time texts of the game's countdowns.
/// </summary>
public static class TimeManager
{
    /// <summary>
    /// Seconds as "hh:mm:ss", led by the days ("2d 03:00:00") when there is a day or more.
    /// </summary>
    public static void ShowTimeOnlyDay(ref string text, long seconds)
    {
        var time = TimeSpan.FromSeconds(Math.Max(0, seconds));
        text = Helper.FormatTime(time.Hours, time.Minutes, time.Seconds);
        if (time.Days > 0)
        {
            text = time.Days + "d " + text;
        }
    }
}
