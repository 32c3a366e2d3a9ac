// Stand-in for Prism 6 (Prism.Events), which the registry does not serve: the event aggregator
// members ConX calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace Prism.Events
{
    public enum ThreadOption
    {
        /// <summary>The handler runs inside Publish, on the publisher's thread.</summary>
        PublisherThread,
        /// <summary>
        /// The handler is posted to the dispatcher of the thread that made the aggregator and runs
        /// later, never inside Publish.
        /// </summary>
        UIThread
    }

    public interface IEventAggregator
    {
        TEvent GetEvent<TEvent>() where TEvent : EventBase, new();
    }

    /// <summary>
    /// Keeps one instance per event type; every event it hands out posts UIThread handlers to the
    /// dispatcher of the thread that created the aggregator.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

        public TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
        {
            lock (_events)
            {
                EventBase e;
                if (!_events.TryGetValue(typeof(TEvent), out e))
                {
                    e = new TEvent { Dispatcher = _dispatcher };
                    _events.Add(typeof(TEvent), e);
                }
                return (TEvent)e;
            }
        }
    }

    public abstract class EventBase
    {
        internal Dispatcher Dispatcher { get; set; }
    }

    /// <summary>
    /// Subscribers are held until they unsubscribe with an equal delegate (same target and
    /// method), so a new method-group delegate of the same method removes the subscription.
    /// </summary>
    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<KeyValuePair<Action<TPayload>, ThreadOption>> _subscriptions =
            new List<KeyValuePair<Action<TPayload>, ThreadOption>>();

        public void Subscribe(Action<TPayload> action)
        {
            Subscribe(action, ThreadOption.PublisherThread);
        }

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            lock (_subscriptions)
                _subscriptions.Add(new KeyValuePair<Action<TPayload>, ThreadOption>(action, threadOption));
        }

        public void Unsubscribe(Action<TPayload> action)
        {
            lock (_subscriptions)
                _subscriptions.RemoveAll(s => s.Key.Equals(action));
        }

        public void Publish(TPayload payload)
        {
            KeyValuePair<Action<TPayload>, ThreadOption>[] subscriptions;
            lock (_subscriptions)
                subscriptions = _subscriptions.ToArray();

            foreach (var s in subscriptions)
            {
                var action = s.Key;
                if (s.Value == ThreadOption.UIThread)
                    Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => action(payload)));
                else
                    action(payload);
            }
        }
    }
}
