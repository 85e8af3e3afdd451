// Stand-in for the UniRx plug-in: the operators that the scripts call, handed on to System.Reactive.
// Its surface uses only BCL types and its own, so the game never sees System.Reactive's names.
// ThrottleFirst and Delay run on game time, DelayFrame on frames.
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public struct Unit
    {
        public static readonly Unit Default = new Unit();
    }

    public interface IGroupedObservable<TKey, TElement> : IObservable<TElement>
    {
        TKey Key { get; }
    }

    public interface IConnectableObservable<T> : IObservable<T>
    {
        IDisposable Connect();
    }

    public sealed class BehaviorSubject<T> : IObservable<T>, IObserver<T>
    {
        private readonly System.Reactive.Subjects.BehaviorSubject<T> subject;

        public BehaviorSubject(T defaultValue)
        {
            subject = new System.Reactive.Subjects.BehaviorSubject<T>(defaultValue);
        }

        public IDisposable Subscribe(IObserver<T> observer) => subject.Subscribe(observer);
        public void OnNext(T value) => subject.OnNext(value);
        public void OnError(Exception error) => subject.OnError(error);
        public void OnCompleted() => subject.OnCompleted();
    }

    /// <summary>
    /// This class only holds a value: unlike UniRx's BoolReactiveProperty, setting Value notifies
    /// no one, and the property cannot be subscribed to.
    /// </summary>
    public class BoolReactiveProperty
    {
        public BoolReactiveProperty(bool initialValue)
        {
            Value = initialValue;
        }

        public bool Value { get; set; }
    }

    /// <summary>
    /// The engine's main-thread work each frame: a frame tick and game time for the operators.
    /// </summary>
    internal static class GameLoop
    {
        internal static Subject<Unit> frames = new Subject<Unit>();
        internal static HistoricalScheduler clock = new HistoricalScheduler();

        internal static void Tick()
        {
            frames.OnNext(Unit.Default);
            clock.AdvanceTo(DateTimeOffset.MinValue.AddSeconds(Engine.time));
        }

        internal static void Reset()
        {
            frames = new Subject<Unit>();
            clock = new HistoricalScheduler();
        }
    }

    public static class Observable
    {
        private sealed class Grouped<TKey, T> : IGroupedObservable<TKey, T>
        {
            private readonly System.Reactive.Linq.IGroupedObservable<TKey, T> group;
            public Grouped(System.Reactive.Linq.IGroupedObservable<TKey, T> group) => this.group = group;
            public TKey Key => group.Key;
            public IDisposable Subscribe(IObserver<T> observer) => group.Subscribe(observer);
        }

        private sealed class Connectable<T> : IConnectableObservable<T>
        {
            private readonly System.Reactive.Subjects.IConnectableObservable<T> source;
            public Connectable(System.Reactive.Subjects.IConnectableObservable<T> source) => this.source = source;
            public IDisposable Connect() => source.Connect();
            public IDisposable Subscribe(IObserver<T> observer) => source.Subscribe(observer);
        }

        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector) =>
            Rx.Select(source, selector);

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) =>
            Rx.Where(source, predicate);

        public static IObservable<T> Take<T>(this IObservable<T> source, int count) => Rx.Take(source, count);

        public static IObservable<T> Skip<T>(this IObservable<T> source, int count) => Rx.Skip(source, count);

        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext) => Rx.Do(source, onNext);

        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, Func<T, IObservable<TR>> selector) =>
            Rx.SelectMany(source, selector);

        public static IObservable<IGroupedObservable<TKey, T>> GroupBy<T, TKey>(this IObservable<T> source, Func<T, TKey> keySelector) =>
            Rx.Select(Rx.GroupBy(source, keySelector), g => (IGroupedObservable<TKey, T>)new Grouped<TKey, T>(g));

        public static IConnectableObservable<T> Publish<T>(this IObservable<T> source) =>
            new Connectable<T>(Rx.Publish(source));

        public static IObservable<T> ToObservable<T>(this T[] source) => Rx.ToObservable(source, Scheduler.Immediate);

        /// <summary>
        /// Runs the action, then subscribes to the source.
        /// </summary>
        public static IObservable<T> DoOnSubscribe<T>(this IObservable<T> source, Action onSubscribe) =>
            Rx.Defer(() =>
            {
                onSubscribe();
                return source;
            });

        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime) =>
            Rx.Delay(source, dueTime, GameLoop.clock);

        /// <summary>
        /// Each value comes that many frames later.
        /// </summary>
        public static IObservable<T> DelayFrame<T>(this IObservable<T> source, int frameCount) =>
            Rx.SelectMany(source, value => Rx.Select(Rx.Take(Rx.Skip(GameLoop.frames, frameCount - 1), 1), _ => value));

        /// <summary>
        /// Passes a value, then drops the values that come within dueTime of it.
        /// </summary>
        public static IObservable<T> ThrottleFirst<T>(this IObservable<T> source, TimeSpan dueTime) =>
            Rx.Create<T>(observer =>
            {
                DateTimeOffset open = DateTimeOffset.MinValue;
                return source.Subscribe(value =>
                {
                    if (GameLoop.clock.Now < open) return;
                    open = GameLoop.clock.Now + dueTime;
                    observer.OnNext(value);
                }, observer.OnError, observer.OnCompleted);
            });
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) =>
            System.ObservableExtensions.Subscribe(source, onNext);

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError) =>
            System.ObservableExtensions.Subscribe(source, onNext, onError);
    }

    public static class DisposableExtensions
    {
        /// <summary>
        /// Disposed when the component's object is destroyed.
        /// </summary>
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            component.gameObject.disposables.Add(disposable);
            return disposable;
        }
    }

    public static class UnityUIComponentExtensions
    {
        public static IObservable<Unit> OnClickAsObservable(this Button button) =>
            Rx.Create<Unit>(observer =>
            {
                UnityAction call = () => observer.OnNext(Unit.Default);
                button.onClick.AddListener(call);
                return Disposable.Create(() => button.onClick.RemoveListener(call));
            });
    }
}
