/*
 * Process-wide layout-reset event with a string payload, fetched once from a private event
 * aggregator so that every publisher and subscriber shares one instance.
 */
namespace RallaVel
{
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;

    internal class ResetLayoutGlobalEvent : CompositePresentationEvent<string>
    {
        private static readonly IEventAggregator _aggregator = new EventAggregator();

        public static ResetLayoutGlobalEvent Instance { get; private set; }
        static ResetLayoutGlobalEvent()
        {
            Instance = _aggregator.GetEvent<ResetLayoutGlobalEvent>();
        }
    }
}
