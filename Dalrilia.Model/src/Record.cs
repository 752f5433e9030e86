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

        private BankAccountRecord bankAccount;

        /// <summary>The bank account the record is paid through (as set, else the one of its bank node, else the forecast's main bank account).</summary>
        public BankAccountRecord BankAccount
        {
            get { return bankAccount ?? EntityOf<BankAccountRecord>(BankNodeId) ?? (Forecast == null ? null : Forecast.MainBankAccount); }
            set { bankAccount = value; }
        }

        public int? BankNodeId { get; set; }

        public bool CanChangeBankAccount { get; set; }

        public bool CanChangeCurrency { get; set; }

        public bool CanChangeSalesTax { get; set; }

        public bool CanEliminate { get; set; }

        public string CostCenter { get; set; }

        private Currency currency;

        /// <summary>The record's currency (as set, else the one of its currency node, else the forecast's own).</summary>
        public Currency Currency
        {
            get { return currency ?? EntityOf<Currency>(CurrencyNodeId) ?? (Forecast == null ? null : Forecast.LocalCurrency); }
            set { currency = value; }
        }

        internal static T EntityOf<T>(int? nodeId) where T : ForecastEntity
        {
            Node node = Node.GetNode(nodeId);
            return node == null ? null : node.ForecastEntity as T;
        }

        public int? CurrencyNodeId { get; set; }

        public DCFrequency DCFrequencyId { get; set; }

        public int? DayIndex { get; set; }

        public string DepartmentTag { get; set; }

        public bool DisplayRecordDetailsFirst { get; set; }

        private List<BudgetData> displayedBudgetData;

        /// <summary>The record's budget data shown for entry (as set, else one it keeps; its budget-data node follows the first).</summary>
        public List<BudgetData> DisplayedBudgetData
        {
            get { return displayedBudgetData ?? (displayedBudgetData = new List<BudgetData> { new BudgetData { Record = this, Forecast = Forecast } }); }
            set
            {
                displayedBudgetData = value;
                if (budgetDataNode != null)
                {
                    Entering(budgetDataNode);
                }
            }
        }

        private Node budgetDataNode;

        /// <summary>
        /// The node of the budget data the record's values are entered in (the first shown), below the record's node in the database
        /// but not among its children (the tree shows records, not their data): the actuals-entry grid finds that budget data by its id.
        /// </summary>
        public Node BudgetDataNode
        {
            get { return Entering(budgetDataNode ?? new Node { NodeType = NodeType.BudgetData }); }
            set { Entering(value); }
        }

        private Node Entering(Node node)
        {
            budgetDataNode = node;
            node.ForecastEntity = DisplayedBudgetData[0];
            node.ForecastEntity.Node = node;
            return node;
        }

        public string FullGLCode { get; set; }

        public int? Id => NodeId;

        public string IntegrationGlCodeId { get; set; }

        public string IntegrationIntGlCodes { get; set; }

        public string IntegrationOtherGlCodes { get; set; }

        public string IntegrationPLGlCodes { get; set; }

        private List<BudgetData> moreDisplayedBudgetData;

        /// <summary>The budget data shown with the system data (as set, else those shown for entry).</summary>
        public List<BudgetData> MoreDisplayedBudgetData
        {
            get { return moreDisplayedBudgetData ?? DisplayedBudgetData; }
            set { moreDisplayedBudgetData = value; }
        }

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

        private Section section;

        /// <summary>The section the record is in (as set, else the one above it).</summary>
        public Section Section
        {
            get { return section ?? GetParent<Section>(); }
            set { section = value; }
        }
    }
}
