// Stand-in for UniRx: Observable timers on the engine's scaled time, Subscribe,
// and ObservableWWW web reads. The machine has no outside network, so a read is answered from
// the responses the host registers (ObservableWWW.Responses), and fails for any other address.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static class Observable
    {
        public static IObservable<long> Timer(TimeSpan dueTime) { return new TimerObservable(dueTime); }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) { return source.Subscribe(new AnonymousObserver<T>(onNext, null)); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError) { return source.Subscribe(new AnonymousObserver<T>(onNext, onError)); }
    }

    class AnonymousObserver<T> : IObserver<T>
    {
        readonly Action<T> next;
        readonly Action<Exception> error;
        public AnonymousObserver(Action<T> next, Action<Exception> error) { this.next = next; this.error = error; }
        public void OnNext(T value) { next?.Invoke(value); }
        /// <summary>
        /// With no error handler, this stub logs the exception. In UniRx, a Subscribe made without
        /// onError rethrows the exception instead.
        /// </summary>
        public void OnError(Exception e) { if (error != null) error(e); else Debug.LogException(e); }
        public void OnCompleted() { }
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
        double left;
        bool disposed;

        public TimerRun(IObserver<long> observer, TimeSpan due)
        {
            this.observer = observer;
            left = due.TotalSeconds;
            MainThreadScheduler.Add(this);
        }

        public void Tick(float dt)
        {
            left -= dt;
            if (disposed || left > 1e-6) return;
            Dispose();
            observer.OnNext(0);
            observer.OnCompleted();
        }

        public void Dispose() { disposed = true; MainThreadScheduler.Remove(this); }
    }

    class TimerObservable : IObservable<long>
    {
        readonly TimeSpan due;
        public TimerObservable(TimeSpan due) { this.due = due; }
        public IDisposable Subscribe(IObserver<long> observer) { return new TimerRun(observer, due); }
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
                }, null), TimeSpan.Zero);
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
        public Texture2D texture { get { var t = new Texture2D(2, 2) { name = url }; t.LoadImage(bytes); return t; } }
    }
}
