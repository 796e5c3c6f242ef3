// Stand-in for Prism.Forms (event aggregator): only the members MinuteApp calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>
    /// One event instance per event type for the whole app.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType();
                    _events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    /// <summary>
    /// Subscriptions hold their subscriber weakly (a collected subscriber is dropped), and Publish calls
    /// them on the publisher's thread.
    /// </summary>
    public abstract class EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        protected void AddSubscription(Delegate action)
        {
            lock (_subscriptions)
            {
                _subscriptions.Add(new Subscription(action));
            }
        }

        /// <summary>
        /// The live subscribers' delegates, in subscription order; collected ones are removed.
        /// </summary>
        protected List<Delegate> GetSubscribers()
        {
            var delegates = new List<Delegate>();
            lock (_subscriptions)
            {
                for (var i = _subscriptions.Count - 1; i >= 0; i--)
                {
                    var action = _subscriptions[i].GetDelegate();
                    if (action == null) _subscriptions.RemoveAt(i);
                    else delegates.Insert(0, action);
                }
            }
            return delegates;
        }

        private sealed class Subscription
        {
            private readonly Type _delegateType;
            private readonly MethodInfo _method;
            private readonly WeakReference _target;
            private readonly Delegate _static;

            public Subscription(Delegate action)
            {
                _delegateType = action.GetType();
                _method = action.Method;
                if (action.Target == null) _static = action;
                else _target = new WeakReference(action.Target);
            }

            public Delegate GetDelegate()
            {
                if (_static != null) return _static;
                var target = _target.Target;
                return target == null ? null : Delegate.CreateDelegate(_delegateType, target, _method);
            }
        }
    }

    public class PubSubEvent : EventBase
    {
        /// <summary>
        /// Prism's Subscribe returns a SubscriptionToken and has thread, keep-alive and filter
        /// options. This stub returns nothing and gives no way to unsubscribe.
        /// </summary>
        public void Subscribe(Action action) => AddSubscription(action);

        public void Publish()
        {
            foreach (var subscriber in GetSubscribers())
                ((Action)subscriber)();
        }
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public void Subscribe(Action<TPayload> action) => AddSubscription(action);

        public void Publish(TPayload payload)
        {
            foreach (var subscriber in GetSubscribers())
                ((Action<TPayload>)subscriber)(payload);
        }
    }
}
