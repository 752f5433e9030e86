// Stand-in for the MYOB AccountRight API SDK (not served): the header flag and opening balance of a
// general-ledger account.
namespace MYOB.AccountRight.SDK.Contracts.Version2.GeneralLedger
{
    public partial class Account
    {
        public bool IsHeader { get; set; }

        public decimal OpeningBalance { get; set; }
    }
}
