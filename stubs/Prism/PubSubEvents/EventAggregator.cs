// Prism 5 stand-in: Microsoft.Practices.Prism.PubSubEvents.IEventAggregator and EventAggregator
// (Microsoft.Practices.Prism.PubSubEvents.dll). Only GetEvent is called.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.PubSubEvents
{
    /// <summary>
    /// Hands out one instance of each event type, so publishers and subscribers meet on it.
    /// </summary>
    public interface IEventAggregator
    {
        /// <summary>
        /// The one instance of <typeparamref name="TEventType"/>, created on first request.
        /// </summary>
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>
    /// Keeps one instance per event type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        /// <inheritdoc />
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
}
