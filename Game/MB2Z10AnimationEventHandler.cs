/*
 * Turns animation-clip events into enum values for one multicast callback. The animator calls atk,
 * atk2 and end by name, and each passes its event(s) to any subscribers; with none attached,
 * nothing happens.
 */
using UnityEngine;
using UnityEngine.UI;

public class MB2Z10AnimationEventHandler : MonoBehaviour {

    public AnimationEventCallback OnAnimationEventCallback;
    public enum EAnimationEvent : byte {
        EVENT_ARROW_LEFT,
        EVENT_ARROW_RIGHT,
        EVENT_SLASH_ATTACK,
        EVENT_SLASH_ATTACK_END,
    };
    public delegate void AnimationEventCallback(EAnimationEvent animEvent);

    /// <summary>
    /// Raises two events in order, left arrow then slash attack, and checks the delegate again
    /// before the second.
    /// </summary>
    public void atk() {
        if (OnAnimationEventCallback != null) {
            OnAnimationEventCallback(EAnimationEvent.EVENT_ARROW_LEFT);
        }
        if (OnAnimationEventCallback != null) {
            OnAnimationEventCallback(EAnimationEvent.EVENT_SLASH_ATTACK);
        }
    }

    public void atk2() {
        if (OnAnimationEventCallback != null) {
            OnAnimationEventCallback(EAnimationEvent.EVENT_ARROW_RIGHT);
        }
    }

    public void end() {
        if (OnAnimationEventCallback != null) {
            OnAnimationEventCallback(EAnimationEvent.EVENT_SLASH_ATTACK_END);
        }
    }
}
