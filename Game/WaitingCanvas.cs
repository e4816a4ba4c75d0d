/*
 * Shows a waiting message on the singleton canvas and hides it by itself when a timeout passes,
 * then runs the caller's timeout callback. Hide delays the real hiding by 0.2 seconds, then clears
 * the callback and GameManager's isClickOnlineReward flag. Disabling the canvas cancels both
 * pending timers.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Observable = UniRx.Observable;


[Singleton("WaitingCanvas")]
public class WaitingCanvas : SingletonUICanvas<WaitingCanvas>
{
    [SerializeField] private Text text;

    private Action timeoutAction;

    private IDisposable timeoutObservableShow;
    private IDisposable timeoutObservableHide;

    public void Show(string txt, Action timeoutAction = null, float timeout = 15f)
    {
        text.text = txt;
        Show(true, false);
        this.timeoutAction = timeoutAction;
        // A new Show restarts the timeout.
        if (timeoutObservableShow != null)
        {
            timeoutObservableShow.Dispose();
        }
        timeoutObservableShow = Observable
            .Timer(TimeSpan.FromSeconds(timeout))
            .Subscribe(i =>
            {
                // Hide only schedules the hide, so the callback below runs while the canvas still
                // shows and before Hide's timer clears timeoutAction. With the default timeout the
                // canvas disappears about 15.2 seconds after Show.
                Hide();
                if (this.timeoutAction != null)
                {
                    this.timeoutAction();
                }
            });
    }

    public override void OnDisableCanvas()
    {
        base.OnDisableCanvas();
        timeoutAction = null;
        if (timeoutObservableShow != null)
        {
            timeoutObservableShow.Dispose();
        }

        if (timeoutObservableHide != null)
        {
            timeoutObservableHide.Dispose();
        }
    }

    public void Hide()
    {
        timeoutObservableHide = Observable
            .Timer(TimeSpan.FromSeconds(0.2f))
            .Subscribe(i =>
            {
                Show(false, false);
                timeoutAction = null;
                if (timeoutObservableHide != null)
                {
                    timeoutObservableHide.Dispose();
                }
                Singleton<GameManager>.Instance.isClickOnlineReward = false;
            });
    }
}
