/*
 * Runs two countdowns that a caller ticks with elapsed seconds. The daily reset countdown wraps to
 * a new full period on reaching zero. The quest video countdown stops at zero and shows the
 * video-ready object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily quests' countdowns: to the daily reset, and to the next quest video.
/// </summary>
public class QuestController : MonoBehaviour
{
    [SerializeField] private Text txtTimeReset;
    [SerializeField] private Text txtTimeVideo;
    [SerializeField] private GameObject objVideoReady;
    public float timeVideo;
    private float timeReset;

    private void Start()
    {
        // Until Start runs, timeReset is 0, so an earlier TimeCountDown would go negative and
        // restart from a full period at once.
        timeReset = Helper.TotalTimeReset();
    }

    public void TimeCountDown(float time)
    {
        timeReset -= time;
        if (timeReset <= 0f)
        {
            timeReset = Helper.TotalTimeReset();
        }
        // Only the hours, minutes and seconds are shown; for example, 3725 s gives 1 h, 2 min, 5
        // s.
        var span = TimeSpan.FromSeconds(timeReset);
        txtTimeReset.text = Helper.FormatTime(span.Hours, span.Minutes, span.Seconds);
    }

    public void TimeCountDownVideo(float time)
    {
        // A timeVideo of zero means the video is ready; the text then stops updating until a
        // caller sets a new positive timeVideo.
        if (timeVideo <= 0f) return;
        timeVideo -= time;
        if (timeVideo <= 0f)
        {
            timeVideo = 0f;
            objVideoReady.SetActive(true);
        }
        var span = TimeSpan.FromSeconds(timeVideo);
        txtTimeVideo.text = Helper.FormatTime(span.Hours, span.Minutes, span.Seconds);
    }
}
