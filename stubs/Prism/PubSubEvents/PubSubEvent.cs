// Prism 5 stand-in: Microsoft.Practices.Prism.PubSubEvents.EventBase, PubSubEvent<TPayload> and
// SubscriptionToken (Microsoft.Practices.Prism.PubSubEvents.dll). Publish is called by the files;
// Subscribe is the other end of it. Subscribers are held strongly and called on the
// publishing thread.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.PubSubEvents
{
    /// <summary>
    /// Identifies one subscription.
    /// </summary>
    public sealed class SubscriptionToken
    {
    }

    /// <summary>
    /// Base of all events that <see cref="IEventAggregator"/> hands out.
    /// </summary>
    public abstract class EventBase
    {
    }

    /// <summary>
    /// An event with a payload of type <typeparamref name="TPayload"/>.
    /// </summary>
    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> _subscriptions = new List<Action<TPayload>>();

        /// <summary>
        /// Calls <paramref name="action"/> on every later <see cref="Publish"/>.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            lock (_subscriptions)
            {
                _subscriptions.Add(action);
            }

            return new SubscriptionToken();
        }

        /// <summary>
        /// Calls every subscriber with <paramref name="payload"/>, in the order they subscribed.
        /// </summary>
        public void Publish(TPayload payload)
        {
            Action<TPayload>[] actions;
            lock (_subscriptions)
            {
                actions = _subscriptions.ToArray();
            }

            foreach (var action in actions)
            {
                action(payload);
            }
        }
    }
}
