// Stand-in for DOTween's DOVirtual.Float (a value tweened with no target, handed to a callback each
// update), TweenCallback<T>, and Tween's WaitForCompletion (a coroutine waits until it completes
// or is killed).
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback<in T>(T value);

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float v = from;
            var t = DOTween.To(() => v, x => { v = x; onVirtualUpdate(v); }, to, duration);
            t.ChangeStartValue(from);
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static CustomYieldInstruction WaitForCompletion(this Tween t)
        {
            return new WaitUntil(() => !t.IsActive() || t.elapsed >= t.duration * t.loops && t.loops > 0);
        }
    }
}
