namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Record : ForecastEntity
    {
        public Record(params object[] args)
        {
        }

        public string AccumDepnGLCode { get; set; }

        public BankAccountRecord BankAccount { get; set; }

        public int? BankNodeId { get; set; }

        public bool CanChangeBankAccount { get; set; }

        public bool CanChangeCurrency { get; set; }

        public bool CanChangeSalesTax { get; set; }

        public bool CanEliminate { get; set; }

        public string CostCenter { get; set; }

        public Currency Currency { get; set; }

        public int? CurrencyNodeId { get; set; }

        public DCFrequency DCFrequencyId { get; set; }

        public int? DayIndex { get; set; }

        public string DepartmentTag { get; set; }

        public bool DisplayRecordDetailsFirst { get; set; }

        public List<BudgetData> DisplayedBudgetData { get; set; }

        public string FullGLCode { get; set; }

        public int? Id => NodeId;

        public string IntegrationGlCodeId { get; set; }

        public string IntegrationIntGlCodes { get; set; }

        public string IntegrationOtherGlCodes { get; set; }

        public string IntegrationPLGlCodes { get; set; }

        public List<BudgetData> MoreDisplayedBudgetData { get; set; }

        public string PLDepnGLCode { get; set; }

        public string PLInterestGLCode { get; set; }

        public bool RecalOnConsolidation { get; set; }

        public string RecordCode01 { get; set; }

        public string RecordCode02 { get; set; }

        public string RecordCode03 { get; set; }

        public ForecastEntity RecordDetails { get; set; }

        public List<Option> RecordOptions { get; set; }

        public SalesTaxRate SalesTaxRate { get; set; }

        public int? SalesTaxRateNodeId { get; set; }

        public Section Section { get; set; }
    }
}
