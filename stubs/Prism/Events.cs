// Stands in for Prism 4 (Microsoft.Practices.Prism.Events): only the members the program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>
    /// Holds one instance of each event type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                EventBase existingEvent;
                if (!_events.TryGetValue(typeof(TEventType), out existingEvent))
                {
                    existingEvent = new TEventType();
                    _events[typeof(TEventType)] = existingEvent;
                }

                return (TEventType)existingEvent;
            }
        }
    }

    public abstract class EventBase
    {
    }

    public class SubscriptionToken
    {
    }

    /// <summary>
    /// Delivers each payload synchronously on the publisher's thread. Subscribers are held weakly: a subscription whose
    /// target has been collected is dropped at the next publish.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            lock (_subscriptions)
                _subscriptions.Add(new Subscription(action));

            // The token returned here is not tied to the subscription, whereas Prism's token
            // identifies it and can be passed to an Unsubscribe overload.
            return new SubscriptionToken();
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (_subscriptions)
            {
                var subscription = _subscriptions.FirstOrDefault(s => s.Action == subscriber);
                if (subscription != null)
                    _subscriptions.Remove(subscription);
            }
        }

        public void Publish(TPayload payload)
        {
            var actions = new List<Action<TPayload>>();
            lock (_subscriptions)
            {
                foreach (var subscription in _subscriptions.ToArray())
                {
                    var action = subscription.Action;
                    if (action == null)
                        _subscriptions.Remove(subscription);
                    else
                        actions.Add(action);
                }
            }

            foreach (var action in actions)
                action(payload);
        }

        private sealed class Subscription
        {
            private readonly WeakReference _target;
            private readonly MethodInfo _method;

            public Subscription(Action<TPayload> action)
            {
                _target = action.Target == null ? null : new WeakReference(action.Target);
                _method = action.Method;
            }

            /// <summary>
            /// The subscriber's delegate, or null once its target has been collected.
            /// </summary>
            public Action<TPayload> Action
            {
                get
                {
                    if (_target == null)
                        return (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), _method);

                    var target = _target.Target;
                    return target == null ? null : (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), target, _method);
                }
            }
        }
    }
}
