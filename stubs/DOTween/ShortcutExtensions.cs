// Stand-in for DOTween's transform shortcuts (DG.Tweening.ShortcutExtensions): tweens of a
// transform's position, scale and rotation on the engine's time.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored in this stub; in DOTween, passing true rounds every
        /// tweened value to whole numbers.
        /// </summary>
        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position, v => target.position = v, endValue, duration).SetTarget(target);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration).SetTarget(target);
        }

        public static TweenerCore<float> DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localScale.y, v => target.localScale = new Vector3(target.localScale.x, v, target.localScale.z), endValue, duration).SetTarget(target);
        }

        /// <summary>Turns to the euler angles, through the shortest way.</summary>
        public static TweenerCore<float> DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion from = target.rotation;
            Quaternion to = Quaternion.Euler(endValue);
            float k = 0f;
            return DOTween.To(() => k, v => { k = v; target.rotation = Quaternion.Slerp(from, to, v); }, 1f, duration).SetTarget(target);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.localScale, v => target.localScale = v, endValue, duration).SetTarget(target);
        }

        /// <summary>The scale shakes by up to strength, vibrato times, dying out, and ends where it began.</summary>
        public static TweenerCore<float> DOShakeScale(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            Vector3 start = target.localScale;
            float k = 0f;
            return DOTween.To(() => k, v =>
            {
                k = v;
                // This stub ignores randomness and fadeOut. The shake always dies out and moves
                // all three axes by the same amount, whereas DOTween shakes in random directions
                // and keeps full strength when fadeOut is false.
                float s = strength * (1f - k) * (float)Math.Sin(k * vibrato * 2 * Math.PI);
                target.localScale = start + new Vector3(s, s, s);
            }, 1f, duration).SetEase(Ease.Linear).SetTarget(target);
        }
    
        // The x scale.
        public static TweenerCore<float> DOScaleX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localScale.x, v => target.localScale = new Vector3(v, target.localScale.y, target.localScale.z), endValue, duration).SetTarget(target);
        }
    }
}
