/*
 * Stores a forecast's settings as plain properties: flags, enumerated choices, default percentages
 * and node ids, label strings for general-ledger names, report layout choices and collections such
 * as pension schemes, sales tax rates and currencies. Almost every member simply keeps what it is
 * given. The pension, national insurance and sales tax collections start empty rather than null.
 * CurrencyCollection and Region fill themselves on first read and keep that value until replaced.
 */
namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class ForecastSettings : ForecastEntity
    {
        /// <summary>
        /// The arguments are ignored; properties start at their defaults, so collections without an
        /// initializer, such as ProfileCollection and Bonuses, stay null until set.
        /// </summary>
        public ForecastSettings(params object[] args)
        {
        }

        public bool AccountCodeAsFolderChecked { get; set; }

        public bool AccountCodeAsRecordChecked { get; set; }

        public bool AllocateGainsLossesToDepreciationDest { get; set; }

        public bool AllowNegativeStockBalances { get; set; }

        public string B1_BudgetScenarioName { get; set; }

        public string B1_DatabaseName { get; set; }

        public Bonuses Bonuses { get; set; }

        public bool CalculateTaxAndDividendsOnNegativeProfits { get; set; }

        public ContractRetentionSchemeCollection ContractRetentionSchemeCollection { get; set; }

        public CourtesyMessageSource CourtesyMessageSource { get; set; }

        public InvoicesAllocationMethod CreditorInvoicesAllocationMethod { get; set; }

        private CurrencyCollection currencyCollection;

        /// <summary>The forecast's currencies (as set, else a list it keeps).</summary>
        public CurrencyCollection CurrencyCollection
        {
            // Built on first read with this entity's Forecast as it is then, and kept; the getter
            // never returns null.
            get { return currencyCollection ?? (currencyCollection = new CurrencyCollection { Forecast = Forecast }); }
            // Assigning null makes the next read build a new collection.
            set { currencyCollection = value; }
        }

        public InvoicesAllocationMethod DebtorInvoicesAllocationMethod { get; set; }

        public NodeType DefaultAddToStockMethod { get; set; }

        public decimal DefaultAllowanceDeminishingRate { get; set; }

        public int? DefaultDepreciationDestinationNodeId { get; set; }

        public NodeType DefaultDepreciationMethod { get; set; }

        public decimal DefaultDepreciationPercent { get; set; }

        public NodeType DefaultPaymentsMethod { get; set; }

        public decimal DefaultPersonalAllowanceLimit { get; set; }

        public NodeType DefaultReceiptsMethod { get; set; }

        public bool DisableActualsProfileCalculation { get; set; }

        public bool DisableForecastRecordCalculation { get; set; }

        public bool ExcludeExtraOrdinaryTaxCalculation { get; set; }

        public bool ExportDescriptionWithPnl { get; set; }

        public InterestMethod ForecastInterestMethod { get; set; }

        public bool HideZeroRows { get; set; }

        public bool HolidayInterestPaymentsForCompoundInterest { get; set; }

        public bool IncludeAllowanceInTaxCalculations { get; set; }

        public Banding IncomeTaxRateBanding { get; set; }

        public bool IsFactoringDebtorsBalance { get; set; }

        public string Message { get; set; }

        public HorizontalPlacement MessageHorizontalPlacement { get; set; }

        /// <summary>
        /// Starts as its own PensionSchemeCollection, a separate instance from the one in
        /// PensionSchemeCollection, though the property is typed as the wider
        /// EntityCollection&lt;PensionScheme&gt; and accepts any such collection.
        /// </summary>
        public EntityCollection<PensionScheme> NationalInsuranceSchemeCollection { get; set; } = new PensionSchemeCollection();

        public NodeType PAYEPaymentMethod { get; set; }

        public HorizontalPlacement PageNumberHorizontalPlacement { get; set; }

        public ValueList ParameterDefaultsDaysOnHand { get; set; }

        public ValueList ParameterDefaultsPaymentsDaysCredit { get; set; }

        public ValueList ParameterDefaultsPaymentsProfile { get; set; }

        public ValueList ParameterDefaultsReceiptsDaysCredit { get; set; }

        public ValueList ParameterDefaultsReceiptsProfile { get; set; }

        public bool PasswordProtectNewFiles { get; set; }

        /// <summary>
        /// Starts empty rather than null, as does SalesTaxRateCollection.
        /// </summary>
        public PensionSchemeCollection PensionSchemeCollection { get; set; } = new PensionSchemeCollection();

        public ProfileCollection ProfileCollection { get; set; }

        public int? ProvisionsDestinationNodeId { get; set; }

        public SalesTaxRateCollection SalesTaxRateCollection { get; set; } = new SalesTaxRateCollection();

        public bool SelectAllDimension1 { get; set; }

        public bool SelectAllDimension2 { get; set; }

        public bool SelectAllDimension3 { get; set; }

        public bool SelectAllDimension4 { get; set; }

        public bool SelectAllDimension5 { get; set; }

        public bool SeparateCashReceiptsBySections { get; set; }

        public bool ShowDate { get; set; }

        public ShowLoanBalances ShowLoanBalances { get; set; }

        public StockOnHandCostPerUnitMonthTiming StockOnHandCostPerUnitMonthTiming { get; set; }

        public bool UseBackwardsDaysOnHand { get; set; }

        public List<NodeType> ValidPAYEPaymentMethods { get; set; }

        public WeekendPaymentDay WeekendPaymentDay { get; set; }

        public string AccumDepnGLName { get; set; }

        public string DepartmentCodeName { get; set; }

        public string FullGLCodeName { get; set; }

        public string IncomeTaxProvRecordName { get; set; }

        public string PLDepnGLCodeName { get; set; }

        public string PLInterestGLCodeName { get; set; }

        public string RecordCode01Name { get; set; }

        public string RecordCode02Name { get; set; }

        public string RecordCode03Name { get; set; }

        public string OneTouchPrintTemplate { get; set; }

        public NodeType DefaultHotLinkType { get; set; }

        public int DeferredPaymentMonths { get; set; }

        /// <summary>
        /// Null until Region is set or first read.
        /// </summary>
        private Region region;

        /// <summary>
        /// The forecast's region (as set, else the one chosen in the region list, else one with no name it keeps:
        /// nothing here names the regions, and the settings dialog reads its short name unchecked).
        /// </summary>
        public Region Region
        {
            get
            {
                // The region list is static and shared by every forecast, so the selection read
                // here is the one current at this forecast's first read.
                EntityCollection<Region> regions = ForecastTreeRoot.RegionCollection;
                // The selected index must lie within the list: with three regions an index of 2
                // picks the third, while -1 or 3 gives a new region whose names are empty strings.
                // Whichever is chosen is stored, so later changes to the list's selection leave
                // this forecast's region as it is.
                return region ?? (region = regions.SelectedIndex >= 0 && regions.SelectedIndex < regions.Count ? regions[regions.SelectedIndex] : new Region { Name = "", ShortName = "" });
            }

            set
            {
                // Assigning null makes the next read choose again from the list.
                region = value;
            }
        }
    }
}
