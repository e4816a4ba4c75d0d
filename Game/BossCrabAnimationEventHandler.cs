/*
 * Turns a call to pincer_out into an EVENT_PINCER_OUT notification for the single assigned
 * callback; with no callback assigned, the call does nothing.
 */
using UnityEngine;


public class BossCrabAnimationEventHandler : MonoBehaviour
{
    public enum EBossCrabEvent : byte
    {
        EVENT_PINCER_OUT = 0
    }

    public delegate void AnimationEventCallback(EBossCrabEvent animEvent);
    public AnimationEventCallback OnAnimationEventCallback;

    public void pincer_out()
    {
        if (OnAnimationEventCallback != null)
            OnAnimationEventCallback.Invoke(EBossCrabEvent.EVENT_PINCER_OUT);
    }
}
