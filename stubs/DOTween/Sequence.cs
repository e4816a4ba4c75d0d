// Stand-in for DOTween's Sequence (DG.Tweening): appended tweens play one after another, driven by
// the sequence on its own time; its OnComplete runs when the last one ends.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        float given;

        internal Sequence() { ease = Ease.Linear; }

        public Sequence Append(Tween t)
        {
            DOTween.Remove(t);
            items.Add(new KeyValuePair<float, Tween>(duration, t));
            duration += Length(t);
            return this;
        }

        static float Length(Tween t) { return t.delay + t.duration * Mathf.Max(t.loops, 1); }

        internal override void Evaluate(float easedTime, int incrementalLoop)
        {
            float now = easedTime * duration;
            foreach (var item in items)
            {
                float start = item.Key, end = start + Length(item.Value);
                float from = Mathf.Max(given, start), to = Mathf.Min(now, end);
                if (to > from) item.Value.Update(to - from);
                if (now >= end && item.Value.IsActive()) item.Value.Complete();
            }
            given = Mathf.Max(given, now);
        }
    }
}
