/*
 * Counts whole seconds of real time after StartCount, calling the tick callback as seconds pass
 * and the timeout callback once maxTime is reached; Update drives it each frame.
 */
using UnityEngine;
using System;

public class CountDownTimer : MonoBehaviour
{
    private enum CountDownState {
        INITED,
        STARTED,
        TIMEOUT
    }

    CountDownState state;
    int maxTime;
    int currentTime;
    float startTime;

    Action _tickCallback;
    Action _timeoutCallback;

    private void Awake()
    {
        state = CountDownState.INITED;
    }

    public void Update()
    {
        if (state == CountDownState.STARTED) {
            // realtimeSinceStartup ignores Time.timeScale, so a paused game keeps counting; 2.7 s
            // elapsed floors to 2.
            var checkTime = (int) Math.Floor(Time.realtimeSinceStartup - startTime);
            // At most one tick fires per frame: if a frame stalls from second 1 to 4, currentTime
            // jumps to 4 with a single tick.
            if (checkTime >= (currentTime + 1)) {
                currentTime = checkTime;
                if (_tickCallback != null) {
                    _tickCallback();
                }

                if (currentTime >= maxTime) {
                    state = CountDownState.TIMEOUT;

                    if(_timeoutCallback != null) {
                        _timeoutCallback();
                    }
                }
            }
        }
    }

    public void StartCount(int maxTime)
    {
        // A restart is allowed after a timeout, but not while the count is running.
        if(state == CountDownState.STARTED) {
            Debug.LogError("Clock already start");
            return;
        }
        state = CountDownState.STARTED;
        this.maxTime = maxTime;
        currentTime = 0;
        startTime = Time.realtimeSinceStartup;
    }

    public void SetTickCallback(Action callback)
    {
        _tickCallback = callback;        
    }

    public void SetTimeOutCallback(Action callback)
    {
        _timeoutCallback = callback;
    }

    public int getCurrentTime()
    {
       return currentTime;
    }

    public int getCountDownTime()
    {
        return maxTime - currentTime;
    }
}
