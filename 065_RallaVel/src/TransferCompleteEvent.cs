/*
 * Process-wide transfer-complete event carrying a PDOTransfer, fetched once from a private event
 * aggregator; publishers and subscribers share it through Instance.
 */
namespace RallaVel
{
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;

    internal class TransferCompleteEvent : CompositePresentationEvent<PDOTransfer>
    {

        private static readonly IEventAggregator _aggregator = new EventAggregator();
        public static TransferCompleteEvent Instance { get; }
        static TransferCompleteEvent()
        {
            Instance = _aggregator.GetEvent<TransferCompleteEvent>();
        }

        public TransferCompleteEvent() : base()
        {
        }
    }
}
