// Stand-in for DOTween (DG.Tweening): tweens of a value between a start and an end over a
// duration, with delays, loops, eases and callbacks, run on the engine's scaled time, or on
// unscaled time with SetUpdate(true). Tweens play when created and are killed when complete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    /// <summary>
    /// Only a subset of DOTween's eases is here; a value with no case of its own, such as Unset,
    /// falls to the OutQuad curve in EaseCurve's default branch.
    /// </summary>
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart, InBack, OutBack, InOutBack, InElastic, OutElastic }

    public enum LoopType { Restart, Yoyo, Incremental }

    public abstract class Tween
    {
        internal float duration, delay, elapsed, delayLeft;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool independentUpdate, playing = true, active = true, started;
        internal object target;
        internal TweenCallback onComplete, onUpdate, onStart, onKill;

        internal Tween() { DOTween.Add(this); }

        public bool IsActive() { return active; }
        public void Play() { if (active) playing = true; }
        public void Pause() { playing = false; }

        public void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete) Finish();
            active = false;
            DOTween.Remove(this);
            Call(onKill);
        }

        public void Complete() { if (active) { elapsed = Total; Apply(); Finish(); Kill(); } }

        // A callback's exception is logged, as Unity does, and the frame goes on.
        static void Call(TweenCallback callback)
        {
            try { callback?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        float Total { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        void Finish()
        {
            elapsed = Total;
            Apply();
            playing = false;
            Call(onComplete);
        }

        internal void Update(float dt)
        {
            if (!active || !playing) return;
            if (delayLeft > 0f)
            {
                delayLeft -= dt;
                if (delayLeft > 0f) return;
                dt = -delayLeft;
                delayLeft = 0f;
            }
            if (!started)
            {
                started = true;
                Startup();
                Call(onStart);
            }
            elapsed += dt;
            if (elapsed >= Total)
            {
                Finish();
                Kill();
                return;
            }
            Apply();
            Call(onUpdate);
        }

        void Apply()
        {
            int loop = duration <= 0f ? 0 : (int)(elapsed / duration);
            float t = duration <= 0f ? 1f : (elapsed - loop * duration) / duration;
            if (loops >= 0 && loop >= loops) { loop = loops - 1; t = 1f; }
            bool back = loopType == LoopType.Yoyo && loop % 2 == 1;
            Evaluate(EaseCurve.Evaluate(ease, back ? 1f - t : t), loopType == LoopType.Incremental ? loop : 0);
        }

        internal virtual void Startup() { }
        internal abstract void Evaluate(float easedTime, int incrementalLoop);
    }

    public abstract class Tweener : Tween
    {
        public abstract Tweener ChangeStartValue(object newStartValue, float newDuration = -1f);
        public abstract Tweener ChangeEndValue(object newEndValue, bool snapStartValue = false);
    }

    /// <summary>
    /// This class has one type parameter, where DOTween's TweenerCore has three (value, stored
    /// value and plugin options), so code that names the full generic type does not fit this stub.
    /// </summary>
    public sealed class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T, T> add, sub;
        internal T startValue, endValue;
        bool startSet;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, T> sub)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            this.add = add;
            this.sub = sub;
        }

        static T Convert(object v) { return v is T t ? t : (T)System.Convert.ChangeType(v, typeof(T)); }

        public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1f)
        {
            if (!active) return this;
            startValue = Convert(newStartValue);
            startSet = true;
            if (newDuration > 0f) duration = newDuration;
            elapsed = 0f;
            return this;
        }

        public override Tweener ChangeEndValue(object newEndValue, bool snapStartValue = false)
        {
            if (!active) return this;
            endValue = Convert(newEndValue);
            if (snapStartValue) { startValue = getter(); startSet = true; }
            elapsed = 0f;
            return this;
        }

        internal override void Startup()
        {
            if (!startSet) { startValue = getter(); startSet = true; }
        }

        internal override void Evaluate(float easedTime, int incrementalLoop)
        {
            if (!started) { started = true; Startup(); }
            var from = startValue;
            var to = endValue;
            for (int i = 0; i < incrementalLoop; i++) { var d = sub(to, from); from = to; to = add(to, d); }
            try { setter(lerp(from, to, easedTime)); }
            catch (Exception e) { Debug.LogException(e); Kill(); }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween t)
        {
            if (!hooked)
            {
                hooked = true;
                EngineHost.FrameUpdate += Update;
                EngineHost.WorldReset += () => tweens.Clear();
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t) { tweens.Remove(t); }

        static void Update()
        {
            foreach (var t in tweens.ToArray()) t.Update(t.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
        }

        static TweenerCore<T> Make<T>(DOGetter<T> g, DOSetter<T> s, T end, float d, Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, T> sub)
        {
            return new TweenerCore<T>(g, s, end, d, lerp, add, sub);
        }

        public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => a - b);
        }

        public static TweenerCore<Vector3> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => a - b);
        }

        // A sequence to append tweens to.
        public static Sequence Sequence() { return new Sequence(); }

        public static int PauseAll() { foreach (var t in tweens) t.Pause(); return tweens.Count; }

        public static int KillAll(bool complete = false)
        {
            var all = tweens.ToArray();
            foreach (var t in all) t.Kill(complete);
            return all.Length;
        }

        /// <summary>
        /// The destroy argument is ignored in this stub, and the tweens are only dropped from the
        /// update list without being killed; DOTween's Clear(true) also destroys its own DOTween
        /// object.
        /// </summary>
        public static void Clear(bool destroy = false) { tweens.Clear(); }

        /// <summary>
        /// Only the object set with SetTarget is matched here; DOTween's Kill also matches ids
        /// given with SetId, which this stub does not have.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            var list = tweens.Where(t => Equals(t.target, targetOrId)).ToArray();
            foreach (var t in list) t.Kill(complete);
            return list.Length;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independentUpdate = isIndependentUpdate; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = t.delayLeft = delay; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
    }

    static class EaseCurve
    {
        public static float Evaluate(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2f);
                case Ease.InOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - Mathf.Pow(-2f * t + 2f, 2f) / 2f;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - Mathf.Pow(1f - t, 3f);
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: return 1f - Mathf.Pow(1f - t, 4f);
                case Ease.InOutQuart: return t < 0.5f ? 8f * t * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 4f) / 2f;
                case Ease.InBack: return (s + 1f) * t * t * t - s * t * t;
                case Ease.OutBack: return 1f + (s + 1f) * Mathf.Pow(t - 1f, 3f) + s * Mathf.Pow(t - 1f, 2f);
                case Ease.InOutBack: return t < 0.5f ? Mathf.Pow(2f * t, 2f) * ((s * 1.525f + 1f) * 2f * t - s * 1.525f) / 2f : (Mathf.Pow(2f * t - 2f, 2f) * ((s * 1.525f + 1f) * (t * 2f - 2f) + s * 1.525f) + 2f) / 2f;
                case Ease.InElastic: return t == 0f || t == 1f ? t : -Mathf.Pow(2f, 10f * t - 10f) * Mathf.Sin((t * 10f - 10.75f) * (2f * Mathf.PI / 3f));
                case Ease.OutElastic: return t == 0f || t == 1f ? t : Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }
}
