// Prism 5 stand-in: Microsoft.Practices.Prism.PubSubEvents.EventBase, PubSubEvent<TPayload> and
// SubscriptionToken (Microsoft.Practices.Prism.PubSubEvents.dll). Publish is called by the files;
// Subscribe and Unsubscribe are the other end of it. Subscribers are held strongly and called on the
// publishing thread.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Prism.PubSubEvents
{
    /// <summary>
    /// Identifies one subscription, for <see cref="PubSubEvent{TPayload}.Unsubscribe"/>.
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
        private readonly List<KeyValuePair<SubscriptionToken, Action<TPayload>>> _subscriptions =
            new List<KeyValuePair<SubscriptionToken, Action<TPayload>>>();

        /// <summary>
        /// Calls <paramref name="action"/> on every later <see cref="Publish"/>.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            var token = new SubscriptionToken();
            lock (_subscriptions)
            {
                _subscriptions.Add(new KeyValuePair<SubscriptionToken, Action<TPayload>>(token, action));
            }

            return token;
        }

        /// <summary>
        /// Ends the subscription of <paramref name="token"/>.
        /// </summary>
        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Key == token);
            }
        }

        /// <summary>
        /// Calls every subscriber with <paramref name="payload"/>, in the order they subscribed.
        /// </summary>
        public void Publish(TPayload payload)
        {
            Action<TPayload>[] actions;
            lock (_subscriptions)
            {
                actions = _subscriptions.Select(s => s.Value).ToArray();
            }

            foreach (var action in actions)
            {
                action(payload);
            }
        }
    }
}
