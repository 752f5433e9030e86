// Stand-in for Prism 2's event aggregation (Microsoft.Practices.Composite.Events), which no served package
// provides. The aggregator hands out one event object per event type; RallaVel's global events (transfer
// complete, reset layout) are made through it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Practices.Composite.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();
        // The thread that made the aggregator is the UI thread of ThreadOption.UIThread.
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                EventBase existing;
                if (!_events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType { SynchronizationContext = _uiContext };
                    _events.Add(typeof(TEventType), existing);
                }
                return (TEventType)existing;
            }
        }
    }

    /// <summary>Identifies one subscription, for Unsubscribe.</summary>
    public class SubscriptionToken
    {
    }

    public abstract class EventBase
    {
        /// <summary>The UI thread's context; null delivers UIThread subscriptions on the publisher's thread.</summary>
        public SynchronizationContext SynchronizationContext { get; set; }
    }
}
