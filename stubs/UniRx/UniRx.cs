// Stand-in for UniRx: Observable timers and intervals on the engine's scaled time, Subscribe,
// and ObservableWWW web reads. The machine has no outside network, so a read is answered from
// the responses the host registers (ObservableWWW.Responses), and fails for any other address.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static class Observable
    {
        public static IObservable<long> Timer(TimeSpan dueTime) { return new TimerObservable(dueTime, null); }
        public static IObservable<long> Timer(TimeSpan dueTime, TimeSpan period) { return new TimerObservable(dueTime, period); }
        public static IObservable<long> Interval(TimeSpan period) { return new TimerObservable(period, period); }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) { return source.Subscribe(new AnonymousObserver<T>(onNext, null, null)); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError) { return source.Subscribe(new AnonymousObserver<T>(onNext, onError, null)); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted) { return source.Subscribe(new AnonymousObserver<T>(onNext, null, onCompleted)); }
    }

    class AnonymousObserver<T> : IObserver<T>
    {
        readonly Action<T> next;
        readonly Action<Exception> error;
        readonly Action completed;
        public AnonymousObserver(Action<T> next, Action<Exception> error, Action completed) { this.next = next; this.error = error; this.completed = completed; }
        public void OnNext(T value) { next?.Invoke(value); }
        public void OnError(Exception e) { if (error != null) error(e); else Debug.LogException(e); }
        public void OnCompleted() { completed?.Invoke(); }
    }

    /// <summary>Runs the timers once a frame on scaled time, as UniRx's main-thread scheduler does.</summary>
    static class MainThreadScheduler
    {
        static readonly List<TimerRun> runs = new List<TimerRun>();
        static bool hooked;

        internal static void Add(TimerRun r)
        {
            if (!hooked)
            {
                hooked = true;
                EngineHost.FrameUpdate += Update;
                EngineHost.WorldReset += () => runs.Clear();
            }
            runs.Add(r);
        }

        internal static void Remove(TimerRun r) { runs.Remove(r); }

        static void Update()
        {
            foreach (var r in runs.ToArray()) r.Tick(Time.deltaTime);
        }
    }

    class TimerRun : IDisposable
    {
        readonly IObserver<long> observer;
        readonly TimeSpan? period;
        double left;
        long count;
        bool disposed;

        public TimerRun(IObserver<long> observer, TimeSpan due, TimeSpan? period)
        {
            this.observer = observer;
            this.period = period;
            left = due.TotalSeconds;
            MainThreadScheduler.Add(this);
        }

        public void Tick(float dt)
        {
            left -= dt;
            if (disposed || left > 1e-6) return;
            if (period.HasValue) left += Math.Max(period.Value.TotalSeconds, 1e-3);
            else Dispose();
            observer.OnNext(count++);
            if (!period.HasValue) observer.OnCompleted();
        }

        public void Dispose() { disposed = true; MainThreadScheduler.Remove(this); }
    }

    class TimerObservable : IObservable<long>
    {
        readonly TimeSpan due;
        readonly TimeSpan? period;
        public TimerObservable(TimeSpan due, TimeSpan? period) { this.due = due; this.period = period; }
        public IDisposable Subscribe(IObserver<long> observer) { return new TimerRun(observer, due, period); }
    }

    public class WWWErrorException : Exception
    {
        public WWWErrorException(string url) : base("No response for " + url) { }
    }

    public static class ObservableWWW
    {
        /// <summary>Host: the bytes a url answers with.</summary>
        public static readonly Dictionary<string, byte[]> Responses = new Dictionary<string, byte[]>();

        public static IObservable<WWW> GetWWW(string url) { return new WebRead(url); }

        class WebRead : IObservable<WWW>
        {
            readonly string url;
            public WebRead(string url) { this.url = url; }
            public IDisposable Subscribe(IObserver<WWW> observer)
            {
                var timer = new TimerRun(new AnonymousObserver<long>(_ =>
                {
                    byte[] bytes;
                    if (Responses.TryGetValue(url, out bytes)) { observer.OnNext(new WWW(url, bytes)); observer.OnCompleted(); }
                    else observer.OnError(new WWWErrorException(url));
                }, null, null), TimeSpan.Zero, null);
                return timer;
            }
        }
    }
}

namespace UnityEngine
{
    /// <summary>A finished web read: its bytes, and the texture they make.</summary>
    public class WWW
    {
        public readonly string url;
        public readonly byte[] bytes;
        public WWW(string url, byte[] bytes) { this.url = url; this.bytes = bytes; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public string error { get { return null; } }
        public Texture2D texture { get { var t = new Texture2D(2, 2) { name = url }; t.LoadImage(bytes); return t; } }
    }
}
