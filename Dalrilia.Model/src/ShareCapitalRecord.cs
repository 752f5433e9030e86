namespace Dalrilia.Model
{
    /// <summary>The forecast's share capital record (its capital record), with its capital balance.</summary>
    public partial class ShareCapitalRecord : Record
    {
        public BudgetData TotalCapitalBalance { get; set; } = new BudgetData();
    }
}
