namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Forecast : ForecastEntity
    {
        public Forecast(params object[] args)
        {
        }

        public IIndex<Period> ActualPeriods { get; set; }

        public bool ActualsStarted { get; set; }

        /// <summary>
        /// Written from its callers alone (the product's sample data is not known): a "Sample Record" in
        /// each of the forecast's sections (in a new section when it has none), holding 100 in each of
        /// the forecast's periods, in its current budget and local currency.
        /// </summary>
        public void AddSampleData()
        {
            List<Section> sections = EntitiesBelow().OfType<Section>().ToList();
            Budget budget = CurrentBudget;
            foreach (Section section in sections.Count == 0 ? new List<Section> { (Section)AddSection() } : sections)
            {
                Record record = (Record)EntityFactory.CreateEntity(NodeType.Record, section.Node, "Sample Record");
                record.DisplayedBudgetData = new List<BudgetData> { new BudgetData { Record = record, Forecast = this } };
                record.DisplayedBudgetData[0][LocalCurrency, budget].SetAllFromDisplay(100m, 0, Periods.Count - 1);
            }
        }

        public string AdditionalTag { get; set; }

        /// <summary>The distinct second record codes of the forecast's records (the first tracking category's options).</summary>
        public IEnumerable<string> AllRecordCode02 => RecordsBelow().Select(r => r.RecordCode02).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList();

        /// <summary>The distinct third record codes of the forecast's records (the second tracking category's options).</summary>
        public IEnumerable<string> AllRecordCode03 => RecordsBelow().Select(r => r.RecordCode03).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList();

        private IEnumerable<Node> bankAccounts;

        /// <summary>The forecast's bank account records' nodes (as set, else those below the forecast).</summary>
        public IEnumerable<Node> BankAccounts
        {
            get { return bankAccounts ?? NodesOf<BankAccountRecord>(); }
            set { bankAccounts = value; }
        }

        public Budget Budget { get; set; }

        public IIndex<Period> BudgetPeriods { get; set; }

        private List<Budget> budgets;

        /// <summary>
        /// The forecast's budgets (as set, else three it keeps: the plan, the actuals and the what-ifs, numbered by the database for the forecast and their kind, by which its values are stored and its views read).
        /// Written from its callers alone, who ask for them by kind (NodeTypeCategory.BudgetKind: NodeType.Budget, NodeType.BudgetActuals) and BudgetType.What.
        /// </summary>
        public List<Budget> Budgets
        {
            get
            {
                return budgets ?? (budgets = new List<Budget>
                {
                    new Budget { NodeType = NodeType.Budget, BudgetType = BudgetType.Initial, Name = "Forecast", Forecast = this },
                    new Budget { NodeType = NodeType.BudgetActuals, BudgetType = BudgetType.Initial, Name = "Actuals", Forecast = this },
                    new Budget { NodeType = NodeType.CalculatedBudget, BudgetType = BudgetType.What, Name = "What If", Forecast = this },
                });
            }

            set
            {
                budgets = value;
            }
        }

        private ShareCapitalRecord capitalRecord;

        /// <summary>The forecast's share capital record (as set, else the one below the forecast, else a new one it keeps); likewise its PAYE, retained-earnings and sales-tax records, which the view models read without a check.</summary>
        public ShareCapitalRecord CapitalRecord
        {
            get { return capitalRecord ?? (capitalRecord = RecordBelow<ShareCapitalRecord>() ?? new ShareCapitalRecord { Forecast = this }); }
            set { capitalRecord = value; }
        }

        public string CompanyName { get; set; }

        public DateTime CurrentActualsDate { get; set; }

        public int CurrentActualsIndex { get; set; }

        private Budget currentBudget;

        /// <summary>The budget shown and entered (as set, else the first of the budgets).</summary>
        public Budget CurrentBudget
        {
            get { return currentBudget ?? Budgets.FirstOrDefault(); }
            set { currentBudget = value; }
        }

        private Budget currentWhatIfBudget;

        /// <summary>The budget whose what-if multipliers are shown and set (as set, else the what-if budget).</summary>
        public Budget CurrentWhatIfBudget
        {
            get { return currentWhatIfBudget ?? WhatIfBudget; }
            set { currentWhatIfBudget = value; }
        }

        public Frequency CycleFrequency { get; set; }

        private IIndex<Period> cyclePeriods;

        /// <summary>The forecast's cycles (as set, else its years at its cycle frequency, labelled by number, as its periods are).</summary>
        public IIndex<Period> CyclePeriods
        {
            get
            {
                return cyclePeriods ?? new Index<Period>(Enumerable.Range(0, NumberOfYears * (CycleFrequency ?? Frequency.Annually).Id)
                    .Select(i => new Period { Index = i, Label = "C" + (i + 1), ShortLabel = "C" + (i + 1) }));
            }

            set
            {
                cyclePeriods = value;
            }
        }

        /// <summary>The forecast's cycles in a year (its cycle frequency, as CyclePeriods counts them).</summary>
        public int CyclesPerYear => (CycleFrequency ?? Frequency.Annually).Id;

        private DateTime? dailyCashFlowStartDate;

        /// <summary>The first day of the daily cash flow (as set, else the date of its first period, as the settings dialog sets it).</summary>
        public DateTime DailyCashFlowStartDate
        {
            get { return dailyCashFlowStartDate ?? GetDateOf(FirstDCPeriodIndex); }
            set { dailyCashFlowStartDate = value; }
        }

        private IIndex<Period> dailyPeriods;

        /// <summary>The daily cash flow's days (as set, else one a day from its start date, labelled by date).</summary>
        public IIndex<Period> DailyPeriods
        {
            get
            {
                return dailyPeriods ?? new Index<Period>(Enumerable.Range(0, NumberOfPeriodsInDays).Select(i => DailyCashFlowStartDate.AddDays(i))
                    .Select((d, i) => new Period { Index = i, Date = d, Label = d.ToString("d MMM yyyy"), ShortLabel = d.ToString("d MMM") }));
            }

            set
            {
                dailyPeriods = value;
            }
        }

        private ReportCollection defaultReportCollection;

        public ReportCollection DefaultReportCollection => defaultReportCollection ?? (defaultReportCollection = new ReportCollection { Forecast = this });

        public bool EliminationsSelected { get; set; }

        public List<Exception> ExceptionsOnLoading { get; set; } = new List<Exception>();

        public int FirstDCPeriodIndex { get; set; }

        public DateTime FirstDataDate { get; set; }

        public int FirstDataPeriodIndex { get; set; }

        public DateTime ForecastStartDate { get; set; }

        public ForecastStatus ForecastStatus { get; set; }

        public string Format { get; set; }

        /// <summary>The forecast's expense and cost of sale records, where depreciation can be charged.</summary>
        public List<Node> GetDepreciationDestinations()
        {
            return Node == null ? new List<Node>() : Node.GetNodesOfType(NodeType.ExpenseRecord, NodeType.DirectExpenseRecord, NodeType.IndirectExpenseRecord, NodeType.CostOfSaleRecord);
        }

        /// <summary>The forecast's provision records, where provisions can be put.</summary>
        public List<Node> GetProvisionsDestinations()
        {
            return Node == null ? new List<Node>() : Node.GetNodesOfType(NodeType.ProvisionRecord);
        }

        public bool HasAssumptionsSection { get; set; }

        public bool HasDepreciationSection { get; set; }

        public bool HasFactoringSection { get; set; }

        public EntityCollection<HotLinkDataSource> HotLinkDataSourceCollection { get; set; }

        public int? Id => NodeId;

        public InputDataBase InputDataBase { get; set; }

        private ForecastIntegrationSettings integrationSettings;

        /// <summary>The forecast's accounting-system settings (as set, else new ones it keeps), which the view models read without a check.</summary>
        public ForecastIntegrationSettings IntegrationSettings
        {
            get { return integrationSettings ?? (integrationSettings = new ForecastIntegrationSettings { Forecast = this }); }
            set { integrationSettings = value; }
        }

        public bool IsBackgroundTasking { get; set; }

        public bool IsRecalcNeeded { get; set; }

        public DateTime LastUpdated { get; set; }

        public string LoanPaymentFormat { get; set; }

        public string LoanPaymentMask { get; set; }

        private Currency localCurrency;

        /// <summary>The forecast's own currency (as set, else its settings' default currency, else their first, made when there is none).</summary>
        public Currency LocalCurrency
        {
            get
            {
                CurrencyCollection currencies = localCurrency == null ? Settings.CurrencyCollection : null;
                if (currencies != null && currencies.Count == 0)
                {
                    currencies.AddItem().Forecast = this;
                }

                return localCurrency ?? currencies.DefaultItem ?? currencies[0];
            }

            set
            {
                localCurrency = value;
            }
        }

        private MainBankAccountRecord mainBankAccount;

        /// <summary>The forecast's main bank account, which records are paid through unless given another (as set, else the one below it, else a new one it keeps).</summary>
        public MainBankAccountRecord MainBankAccount
        {
            get { return mainBankAccount ?? (mainBankAccount = RecordBelow<MainBankAccountRecord>() ?? new MainBankAccountRecord { Forecast = this }); }
            set { mainBankAccount = value; }
        }

        public string Mask { get; set; }

        private int? numberOfDailyCashFlowMonths;

        /// <summary>The daily cash flow's months, one a tab (as set, else the whole months from its start date to the end of the forecast's periods).</summary>
        public int NumberOfDailyCashFlowMonths
        {
            get
            {
                if (numberOfDailyCashFlowMonths.HasValue)
                {
                    return numberOfDailyCashFlowMonths.Value;
                }

                DateTime end = GetDateOf(Periods.Count);
                int months = 0;
                while (DailyCashFlowStartDate.AddMonths(months + 1) <= end)
                {
                    months++;
                }

                return months;
            }

            set
            {
                numberOfDailyCashFlowMonths = value;
            }
        }

        public int NumberOfPeriods { get; set; }

        private int? numberOfPeriodsInDays;

        /// <summary>The daily cash flow's days (as set, else those of its months from its start date).</summary>
        public int NumberOfPeriodsInDays
        {
            get { return numberOfPeriodsInDays ?? (DailyCashFlowStartDate.AddMonths(NumberOfDailyCashFlowMonths) - DailyCashFlowStartDate).Days; }
            set { numberOfPeriodsInDays = value; }
        }

        public int NumberOfYears { get; set; }

        public Guid Owner { get; set; }

        private PAYERecord payeRecord;

        public PAYERecord PAYERecord
        {
            get { return payeRecord ?? (payeRecord = RecordBelow<PAYERecord>() ?? new PAYERecord { Forecast = this }); }
            set { payeRecord = value; }
        }

        public string Password { get; set; }

        public Frequency PeriodFrequency { get; set; }

        private IIndex<Period> periods;

        /// <summary>The forecast's periods (as set, else its years at its period frequency, dated from its start, labelled by number).</summary>
        public IIndex<Period> Periods
        {
            get
            {
                return periods ?? new Index<Period>(Enumerable.Range(0, NumberOfYears * (PeriodFrequency ?? Frequency.Monthly).Id)
                    .Select(i => new Period { Index = i, Date = GetDateOf(i), Label = "P" + (i + 1), ShortLabel = "P" + (i + 1) }));
            }

            set
            {
                periods = value;
            }
        }

        public int PeriodsPerCycle { get; set; }

        public int PeriodsPerYear { get; set; }

        public string PrecentageFormat { get; set; }

        public string PrecentageMask { get; set; }

        public string PreviousImport { get; set; }

        public bool RecalcAllowed { get; set; }

        private List<Node> records;

        /// <summary>The forecast's records' nodes (as set, else those below the forecast).</summary>
        public List<Node> Records
        {
            get { return records ?? NodesOf<Record>(); }
            set { records = value; }
        }

        /// <summary>Sets every what-if multiplier below the forecast, in every what-if budget, back to 1.</summary>
        public void ResetWhatIfMultiplier()
        {
            foreach (WhatIfable entity in EntitiesBelow().OfType<WhatIfable>())
            {
                // The total multipliers are made from these, so they follow.
                foreach (Budget budget in entity.WhatIfMultiplier.Keys.ToList())
                {
                    entity.WhatIfMultiplier[budget] = 1m;
                }
            }
        }

        private RetainedEarningsRecord retainedEarningsRecord;

        public RetainedEarningsRecord RetainedEarningsRecord
        {
            get { return retainedEarningsRecord ?? (retainedEarningsRecord = RecordBelow<RetainedEarningsRecord>() ?? new RetainedEarningsRecord { Forecast = this }); }
            set { retainedEarningsRecord = value; }
        }

        private SalesTaxRecord salesTaxRecord;

        public SalesTaxRecord SalesTaxRecord
        {
            get { return salesTaxRecord ?? (salesTaxRecord = RecordBelow<SalesTaxRecord>() ?? new SalesTaxRecord { Forecast = this }); }
            set { salesTaxRecord = value; }
        }

        public int SelectedActualsIndex { get; set; }

        private ForecastSettings settings;

        /// <summary>The forecast's settings (as set, else new ones it keeps), which the view models read without a check.</summary>
        public ForecastSettings Settings
        {
            get { return settings ?? (settings = new ForecastSettings { Forecast = this }); }
            set { settings = value; }
        }

        public SoftwareIntegrationType SoftwareIntegrationType { get; set; }

        public string SubHeading { get; set; }

        private IEnumerable<Node> systemRecords;

        /// <summary>The forecast's system records' nodes (as set, else those below the forecast).</summary>
        public IEnumerable<Node> SystemRecords
        {
            get { return systemRecords ?? NodesOf<SystemRecord>(); }
            set { systemRecords = value; }
        }

        private T RecordBelow<T>() where T : Record
        {
            return EntitiesBelow().OfType<T>().FirstOrDefault();
        }

        private List<Node> NodesOf<T>()
        {
            return Node == null ? new List<Node>() : Node.GetNodesOfType((NodeType[])Enum.GetValues(typeof(NodeType))).Where(n => n.ForecastEntity is T).ToList();
        }

        public string Tag { get; set; }

        public string TermFormat { get; set; }

        public string TermMask { get; set; }

        public int TotalCycles { get; set; }

        public TradeCreditorsRecord TradeCreditorsRecord { get; set; }

        public TradeDebtorsRecord TradeDebtorsRecord { get; set; }

        public bool UseMonthNumbersOnReports { get; set; }

        public Guid UserGroup { get; set; }

        public bool WhatIfsSelected { get; set; }
    }
}
