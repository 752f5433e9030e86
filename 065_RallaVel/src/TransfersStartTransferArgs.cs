/*
 * Pairs a PDOTransfers collection with one PDOTransfer for a start-transfer notification. Both are
 * set in the constructor and are read-only afterwards.
 */
namespace RallaVel
{
    class TransfersStartTransferArgs
    {
        public TransfersStartTransferArgs(PDOTransfers transfers, PDOTransfer transfer)
        {
            Transfers = transfers;
            Transfer = transfer;
        }

        public PDOTransfers Transfers { get; }

        public PDOTransfer Transfer { get; }
    }
}
