/*
 * Enemy bullet that runs a callback once after a set delay, but only if the bullet is still active
 * in the hierarchy and shooting when the wait ends. Setting a new condition cancels any pending
 * wait, and disabling the bullet clears both the callback and the running coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class OctopusCustomOrbitBullet : EnemyBullet
{
    private float timeCounterCallback;

    public UnityAction finishMoveCallback;

    private Coroutine coroutineCallback=null;
    public void SetCallbackCondition(float time, UnityAction callback, bool isStopBeforeCallback =true)
    {
        timeCounterCallback = time;
        finishMoveCallback = callback;

        if (coroutineCallback != null)
        {
            StopCoroutine(coroutineCallback);
        }
        coroutineCallback = StartCoroutine(IERunCallback(isStopBeforeCallback));
    }
    
    private IEnumerator IERunCallback(bool isStopBeforeCallback)
    {
        yield return new WaitForSeconds(timeCounterCallback);

        // If the bullet was disabled or stopped shooting during the wait, the callback is dropped
        // instead of run, so it is not carried into a later use of the bullet.
        if (gameObject.activeInHierarchy && shooting)
        {

            if (finishMoveCallback != null)
            {   
                finishMoveCallback.Invoke();
            }
        }
        else
        {
            finishMoveCallback = null;
        }
    }
    public void ClearCallback()
    {
        finishMoveCallback = null;
        if (coroutineCallback != null)
        {
            StopCoroutine(coroutineCallback);
        }
        coroutineCallback = null;
    }

    protected override void OnDisable()
    {
        ClearCallback();
        base.OnDisable();
    }
}
