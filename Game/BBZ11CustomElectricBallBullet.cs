/*
 * A bullet that switches its homing off after a set delay: SetAutoStopHoming starts a timed
 * coroutine, and ClearCallback or disabling the object cancels it, so a pooled bullet carries no
 * pending stop into its next use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BBZ11CustomElectricBallBullet : EnemyBullet
{
    float timeCounterCallback;
    Coroutine coroutineCallback;
    #region SET
    public void SetAutoStopHoming(float time)
    {
        this.timeCounterCallback = time;
        // Calling again restarts the delay instead of running two timers side by side.
        if (coroutineCallback != null)
        {
            StopCoroutine(coroutineCallback);
        }
        coroutineCallback = StartCoroutine(IERunCallback());
    }

    IEnumerator IERunCallback()
    {
        yield return new WaitForSeconds(timeCounterCallback);
        if (this.gameObject.activeInHierarchy)
        {
            m_homing = false;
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
