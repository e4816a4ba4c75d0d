/*
 * Relays each call to atk, such as one from an animation event, to every subscribed callback as
 * EVENT_ATK; with no subscriber the call does nothing.
 */
using UnityEngine;

public class MB2Z11AnimationEventHandler : MonoBehaviour
{
    public enum EAnimationEvent : byte
    {
        EVENT_ATK
    }

    public delegate void AnimationEventCallback(EAnimationEvent animEvent);

    public AnimationEventCallback OnAnimationEventCallback;

    public void atk()
    {
        if (OnAnimationEventCallback != null)
        {
            OnAnimationEventCallback.Invoke(EAnimationEvent.EVENT_ATK);
        }
    }
}
