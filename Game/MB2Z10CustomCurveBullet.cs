/*
 * An enemy bullet that can run one delayed callback. SetCallbackCondition stores a delay and an
 * action and restarts the timer coroutine, so only the latest timer stays pending. When the delay
 * ends, the action runs only if the bullet is still active and shooting. ClearCallback, which
 * OnDisable also calls, drops the action and cancels any pending timer.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
public class MB2Z10CustomCurveBullet : EnemyBullet
{
    float timeCounterCallback = 0;
    public UnityAction finishMoveCallback;

    private Coroutine coroutineCallback;
    public void SetCallbackCondition(float time, UnityAction callback, bool isStopBeforeCallback = true)
    {
        timeCounterCallback = time;
        finishMoveCallback = callback;
        if (coroutineCallback != null)
            StopCoroutine(coroutineCallback);
        coroutineCallback = StartCoroutine(IERunCallback(isStopBeforeCallback));
    }
    IEnumerator IERunCallback(bool isStopBeforeCallback)
    {
        yield return new WaitForSeconds(timeCounterCallback);
        // A bullet that was disabled or stopped before the delay ended drops its callback instead
        // of running it.
        if (gameObject.activeInHierarchy && shooting)
        {
            if (finishMoveCallback != null)
                finishMoveCallback.Invoke();
        }
        else
            finishMoveCallback = null;
    }
    public void ClearCallback()
    {
        finishMoveCallback = null;
        if (coroutineCallback != null)
            StopCoroutine(coroutineCallback);
        coroutineCallback = null;
    }

    protected override void OnDisable()
    {
        ClearCallback();
        base.OnDisable();
    }

}
