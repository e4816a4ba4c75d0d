// Stand-in for more of DOTween's shortcuts (DG.Tweening.ShortcutExtensions): DORotate with its
// RotateMode, DOLocalRotateQuaternion, a SpriteRenderer's DOFade and DOKill of a
// component's tweens, on engine time.
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public static class ShortcutExtensionsZ11
    {
        /// <summary>Turns to the Euler angles; FastBeyond360 goes the whole way (e.g. 540 degrees).</summary>
        public static TweenerCore<Vector3> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 e = target.eulerAngles;
            if (mode == RotateMode.Fast)
                endValue = e + new Vector3(Mathf.DeltaAngle(e.x, endValue.x), Mathf.DeltaAngle(e.y, endValue.y), Mathf.DeltaAngle(e.z, endValue.z));
            return DOTween.To(() => e, v => { e = v; target.eulerAngles = v; }, endValue, duration).SetTarget(target);
        }

        public static TweenerCore<float> DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion from = target.localRotation;
            float k = 0f;
            return DOTween.To(() => k, v => { k = v; target.localRotation = Quaternion.Slerp(from, endValue, v); }, 1f, duration).SetTarget(target);
        }

        public static TweenerCore<float> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return DOTween.To(() => target.color.a, v => { var c = target.color; c.a = v; target.color = c; }, endValue, duration).SetTarget(target);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
