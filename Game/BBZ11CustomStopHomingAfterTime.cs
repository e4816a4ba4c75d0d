/*
 * Stops homing on a bullet after a delay and then runs an optional action. Each call to
 * SetAutoStopHoming replaces any pending timer, and OnDisable cancels it so nothing fires on an
 * inactive object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BBZ11CustomStopHomingAfterTime : EnemyBullet
{
    float timeCounterCallback;
    Coroutine coroutineCallback;
    #region SET

    public void SetAutoStopHoming(float time, UnityEngine.Events.UnityAction actionCallback = null)
    {
        this.timeCounterCallback = time;
        if (coroutineCallback != null)
        {
            StopCoroutine(coroutineCallback);
        }
        coroutineCallback = StartCoroutine(IERunCallback(actionCallback));
    }

    IEnumerator IERunCallback(UnityEngine.Events.UnityAction actionCallback = null)
    {
        yield return new WaitForSeconds(timeCounterCallback);
        // If the object was deactivated during the wait, neither homing nor the action is touched;
        // a null action simply ends with homing off.
        if (this.gameObject.activeInHierarchy)
        {
            m_homing = false;
            if (actionCallback != null)
            {
                actionCallback();
            }
        }
    }

    public void ClearCallback()
    {
        if (coroutineCallback != null)
        {
            StopCoroutine(coroutineCallback);
        }
        coroutineCallback = null;
    }
    #endregion SET
    protected override void OnDisable()
    {
        ClearCallback();
        base.OnDisable();
    }
}
