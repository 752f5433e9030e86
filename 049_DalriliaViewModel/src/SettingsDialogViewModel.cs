/*
 * Turns one forecast's settings into bindable properties for a multi-tab settings dialog. Almost
 * every property reads and writes `Forecast.Settings` directly, so an edit lands on the model as
 * soon as a binding sets it. Setters mostly return early when the value is unchanged and only then
 * raise PropertyChanged. Choices that are enum or NodeType values are exposed as `ObjectViewModel`
 * or `TreeViewItemViewModel` wrappers taken from `ViewModelFactory`: a `Valid…` property lists the
 * options, and a paired property converts between the wrapper and the model value. Visibility
 * flags switch tabs on or off by consolidation, integration type and region. Closing with OK runs
 * `Settings.Calculate`, and `Refresh` passes down to the child view models.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;

using NodeType = Dalrilia.Common.NodeType;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Gets `Forecast`, `ForecastVM`, `OnPropertyChanged` and the closing and refresh hooks from
    /// `DialogViewModel`. Every property here goes back to that single `Forecast`, so one instance
    /// edits exactly one forecast's settings, and any other view model holding the same
    /// `Forecast.Settings` sees each change at once.
    /// </summary>
    public class SettingsDialogViewModel : DialogViewModel
    {
        /// <summary>
        /// Starts as an empty string and is not loaded from `Settings.B1_BudgetScenarioName`, so
        /// the getter gives "" until the `B1BudgetScenario` setter has run on this instance.
        /// </summary>
        private string _b1BudgetScenario = string.Empty;

        /// <summary>
        /// `tabIndex` is 0 unless the caller passes another value. It is stored in the inherited
        /// `_selectedTabIndex` field during construction, so the value is already there before any
        /// binding reads the dialog's state.
        /// </summary>
        public SettingsDialogViewModel(Dalrilia.Model.Forecast forecast, int tabIndex = 0)
            : base(forecast)
        {
            _selectedTabIndex = tabIndex;
        }

        /// <summary>
        /// False for a consolidation. The contract-retention and the three integration flags all
        /// AND with this value, so a consolidation hides every one of them.
        /// `IsVisibleNationalInsurance` does not use it.
        /// </summary>
        public bool IsVisibleStandardSettings
        {
            get
            {
                return !Settings.IsConsolidation;
            }             
        }

        /// <summary>
        /// Needs both conditions: a non-consolidation forecast and a true
        /// `SoftwareMaintenance.HasContractRetentions`. If either is false, the contract-retention
        /// settings stay hidden.
        /// </summary>
        public bool IsVisibleContractRetentions
        {
            get
            {
                return IsVisibleStandardSettings && SoftwareMaintenance.HasContractRetentions;
            }
        }

        /// <summary>
        /// Each integration flag matches one distinct `SoftwareIntegrationType` value. Because
        /// `Forecast.SoftwareIntegrationType` holds one value at a time, at most one of the SAP B1,
        /// Sage 50 and Sage 300 flags can be true, and none are true for a consolidation.
        /// </summary>
        public bool IsVisibleSAPB1Integration
        {
            get
            {
                return IsVisibleStandardSettings && Forecast.SoftwareIntegrationType == SoftwareIntegrationType.SAPB1; 
            }
        }

        /// <summary>
        /// Uses a substring test on the region's short name, which is ordinal and case-sensitive. A
        /// short name of "GB" gives true, and so does any longer name with "GB" inside it, while
        /// "gb" gives false. It is not combined with `IsVisibleStandardSettings`, so consolidations
        /// can show this section too.
        /// </summary>
        public bool IsVisibleNationalInsurance
        {
            get
            {
                return Forecast.Settings.Region.ShortName.Contains("GB");
            }
        }

        /// <summary>
        /// Same pattern as the SAP B1 flag, true only for the Sage 50 integration type on a
        /// non-consolidation forecast.
        /// </summary>
        public bool IsVisibleSage50Integration
        {
            get
            {
                return IsVisibleStandardSettings && Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage50;
            }
        }

        /// <summary>
        /// Same pattern again, for the Sage 300 integration type.
        /// </summary>
        public bool IsVisibleSage300Integration
        {
            get
            {
                return IsVisibleStandardSettings && Forecast.SoftwareIntegrationType == SoftwareIntegrationType.Sage300;
            }
        }

        public override string EnglishName
        {
            get
            {
                return "Settings";
            }
        }

        /// <summary>
        /// Reads `Forecast.Settings` on every access rather than caching it. Every pass-through
        /// property below therefore works on whatever settings object the forecast holds at that
        /// moment.
        /// </summary>
        public Dalrilia.Model.ForecastSettings Settings
        {
            get
            {
                return Forecast.Settings;
            }
        }

        /// <summary>
        /// Runs the settings calculation once, after all edits have already been written into
        /// `Settings` by the setters. The `using` block disposes the `WaitCursor` even if
        /// `Calculate` throws, so the cursor is restored either way.
        /// </summary>
        protected override void OnClosingOk()
        {
            using (new WaitCursor())
            {
                 Settings.Calculate();
            }
        }

        protected override void OnClosingCancel()
        {
            using (new WaitCursor())
            {
               
            }
        }

        /// <summary>
        /// Returns null when the dialog has no `ForecastVM`. When `ForecastVM.IsConsolidation` is
        /// true, `Forecast` is cast to `Consolidation`, which throws `InvalidCastException` if the
        /// model object is not one. The view-model flag and the model type must therefore agree.
        /// </summary>
        public ForecastDetailsViewModel ForecastDetailsVM
        {
            get
            {
                if (this.ForecastVM != null)
                {
                    if (ForecastVM.IsConsolidation)
                    {
                        return ViewModelFactory.GetNodeViewModel<ConsolidationDetailsViewModel, Model.Consolidation>((Consolidation)this.Forecast);
                    }
                    else
                    {
                        return ViewModelFactory.GetNodeViewModel<ForecastDetailsViewModel, Model.Forecast>(this.Forecast);
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Writes through to `Settings.B1_BudgetScenarioName` as well as the local field. Assigning
        /// the same string again returns before both the write and the notification, so repeated
        /// binding updates cause no extra events.
        /// </summary>
        public string B1BudgetScenario
        {
            get 
            {
                return _b1BudgetScenario;
            }
            set 
            {
                if (_b1BudgetScenario == value)
                {
                    return;
                }

                _b1BudgetScenario = value;
                Settings.B1_BudgetScenarioName = _b1BudgetScenario;
                OnPropertyChanged(() => B1BudgetScenario);
            }
        }
          

        #region RecordName 

        /// <summary>
        /// The record-name properties below are plain pass-throughs to `Forecast.Settings` with no
        /// equality check and no PropertyChanged. A change made to these settings elsewhere is not
        /// announced through this view model.
        /// </summary>
        public string RecordCode01Name
        {
            get
            {
                return Forecast.Settings.RecordCode01Name;
            }
            set
            {
                Forecast.Settings.RecordCode01Name = value;
            }
        }

        public string RecordCode02Name
        {
            get
            {
                return Forecast.Settings.RecordCode02Name;
            }
            set
            {
                Forecast.Settings.RecordCode02Name = value;
            }
        }

        public string RecordCode03Name
        {
            get
            {
                return Forecast.Settings.RecordCode03Name;
            }
            set
            {
                Forecast.Settings.RecordCode03Name = value;
            }
        }
        
        public string DepartmentCodeName
        {
            get
            {
                return Forecast.Settings.DepartmentCodeName;
            }
            set
            {
                Forecast.Settings.DepartmentCodeName = value;
            }
        }
        
        public string FullGLCodeName
        {
            get
            {
                return Forecast.Settings.FullGLCodeName;
            }
            set
            {
                Forecast.Settings.FullGLCodeName = value;
            }
        }

        public string PLDepnGLCodeName
        {
            get
            {
                return Forecast.Settings.PLDepnGLCodeName;
            }
            set
            {
                Forecast.Settings.PLDepnGLCodeName = value;
            }
        }

        public string PLInterestGLCodeName
        {
            get
            {
                return Forecast.Settings.PLInterestGLCodeName;
            }
            set
            {
                Forecast.Settings.PLInterestGLCodeName = value;
            }
        }

        public string IncomeTaxProvisioningRecordName
        {
            get
            {
                return Forecast.Settings.IncomeTaxProvRecordName;
            }
            set
            {
                Forecast.Settings.IncomeTaxProvRecordName = value;
            }
        }

        public string AccumDepnGLName
        {
            get
            {
                return Forecast.Settings.AccumDepnGLName;
            }

            set
            {
                Forecast.Settings.AccumDepnGLName = value;
            }
        }
        #endregion

        #region Main3_SAPB1

        /// <summary>
        /// The five select-all dimension flags are also silent pass-throughs. `SelectedB1Database`
        /// resets them and then raises their notifications itself, because these setters raise
        /// none.
        /// </summary>
        public bool AllDimension1
        {
            get
            {
                return Settings.SelectAllDimension1;
            }
            set
            {
                Settings.SelectAllDimension1 = value;
            }
        }
        public bool AllDimension2
        {
            get
            {
                return Settings.SelectAllDimension2;
            }
            set
            {
                Settings.SelectAllDimension2 = value;
            }
        }
        public bool AllDimension3
        {
            get
            {
                return Settings.SelectAllDimension3;
            }
            set
            {
                Settings.SelectAllDimension3 = value;
            }
        }
        public bool AllDimension4
        {
            get
            {
                return Settings.SelectAllDimension4;
            }
            set
            {
                Settings.SelectAllDimension4 = value;
            }
        }
        public bool AllDimension5
        {
            get
            {
                return Settings.SelectAllDimension5;
            }
            set
            {
                Settings.SelectAllDimension5 = value;
            }
        }
        #endregion

        #region Others_SAPB1
        /// <summary>
        /// Starts as null, so `IsB1ImportAllowed` is false until a database has passed the
        /// start-month check in the setter below.
        /// </summary>
        private B1_Database _selectedDatabase;
        /// <summary>
        /// The setter checks in this order: an identical value returns at once; a value that fails
        /// `B1_Database.IsValidStartMonth` for the forecast start date leaves the field, the
        /// settings and every notification untouched. Any exception along the way, including one
        /// from reading `DatabaseName`, is shown through `Utilities.ShowException` rather than
        /// passed to the binding. Example: stored name "A", user picks a valid database named "B",
        /// so the dimensions are cleared, "B" is stored and seven notifications fire.
        /// </summary>
        public B1_Database SelectedB1Database
        {
            get
            {
                return _selectedDatabase; 
            }
            set
            {
                if (_selectedDatabase == value)
                { 
                    return; 
                }
                
                try
                {
                    // The start date goes in as `ToShortDateString()`, so the text follows the
                    // current culture's short date format. `IsValidStartMonth` receives that
                    // string, not a `DateTime`.
                    if (B1_Database.IsValidStartMonth(value, Forecast.ForecastStartDate.ToShortDateString()))
                    {
                        _selectedDatabase = value;
                        // Dimension flags are cleared only when the chosen database differs from
                        // the name already saved in `Settings`. Choosing the database that is
                        // already stored keeps the saved select-all choices.
                        if (Settings.B1_DatabaseName != _selectedDatabase.DatabaseName)
                        {
                            PopulateDimension(_selectedDatabase);
                        }
                        Settings.B1_DatabaseName = _selectedDatabase.DatabaseName;

                        // `IsB1ImportAllowed` is derived from `SelectedB1Database`, and the five
                        // `AllDimension` values may just have been reset silently by
                        // `PopulateDimension`. Raising all of them here lets bound controls read
                        // the new state.
                        OnPropertyChanged("SelectedB1Database");
                        OnPropertyChanged("IsB1ImportAllowed");
                        OnPropertyChanged("AllDimension1");
                        OnPropertyChanged("AllDimension2");
                        OnPropertyChanged("AllDimension3");
                        OnPropertyChanged("AllDimension4");
                        OnPropertyChanged("AllDimension5");
                    } 
                }
                catch (Exception excep)
                {
                    Utilities.ShowException(excep, "Error", false);
                }	            
            }
        }

        /// <summary>
        /// Sets `SelectAllDimension1` through `SelectAllDimension5` in `Settings` to false by way
        /// of the `AllDimension` properties. Those properties raise no notifications, so the caller
        /// must announce the change, as `SelectedB1Database` does.
        /// </summary>
        private void PopulateDimension(B1_Database selectedDatabase)
        {
            AllDimension1 = false;
            AllDimension2 = false; 
            AllDimension3 = false; 
            AllDimension4 = false;
            AllDimension5 = false;           
        }

        /// <summary>
        /// Exposed without a setter, so the collection instance can only be replaced from inside
        /// this class. Bindings can still observe item changes through `ObservableCollection`.
        /// </summary>
        private ObservableCollection<B1_Database> _validSAPBusinessOneVM;
        public ObservableCollection<B1_Database> ValidSAPBusinessOneVM 
        { 
            get
            {
                return _validSAPBusinessOneVM;
            }
        }

        /// <summary>
        /// Has no backing field of its own. It is recomputed on each read and announced by the
        /// `SelectedB1Database` setter whenever a valid database is stored.
        /// </summary>
        public bool IsB1ImportAllowed
        {
            get
            {
                return SelectedB1Database != null;
            }
        }

        /// <summary>
        /// Stored in `Settings.AccountCodeAsRecordChecked`, with an equality guard so that setting
        /// the same value raises nothing.
        /// </summary>
        public bool IsAccountCodeAsRecordChecked
        {
            get
            {
                return Settings.AccountCodeAsRecordChecked;
            }
            set
            {
                if (Settings.AccountCodeAsRecordChecked == value)
                {
                    return;
                }

                Settings.AccountCodeAsRecordChecked = value;
                OnPropertyChanged("IsAccountCodeAsRecordChecked");
            }
        }

        /// <summary>
        /// Same pattern as the record flag, stored in `Settings.AccountCodeAsFolderChecked`.
        /// </summary>
        public bool IsAccountCodeAsFolderChecked
        {
            get
            {
                return Settings.AccountCodeAsFolderChecked;
            }
            set
            {
                if (Settings.AccountCodeAsFolderChecked == value)
                {
                    return;
                }

                Settings.AccountCodeAsFolderChecked = value;
                OnPropertyChanged("IsAccountCodeAsFolderChecked");
            }
        }

        /// <summary>
        /// Unlike the record and folder flags, this one lives only in this view model. Nothing in
        /// this class copies it into `Settings`, so its value lasts only as long as this instance.
        /// </summary>
        private bool _isAccountCodeAsSectionChecked;
        public bool IsAccountCodeAsSectionChecked
        {
            get
            {
                return _isAccountCodeAsSectionChecked;
            }
            set
            {
                if (_isAccountCodeAsSectionChecked == value)
                {
                    return;
                }

                _isAccountCodeAsSectionChecked = value;
                OnPropertyChanged("IsAccountCodeAsSectionChecked");
            }
        }

        /// <summary>
        /// This flag and the dimension, actuals and export flags below are local fields with change
        /// guards and string-named notifications. None of them is written to `Settings` here. Each
        /// starts false for every new dialog instance.
        /// </summary>
        private bool _addSAPB1Db;
        public bool AddSAPB1Db
        {
            get
            {
                return _addSAPB1Db;
            }
            set
            {
                if (_addSAPB1Db == value)
                {
                    return;
                }

                _addSAPB1Db = value;
                OnPropertyChanged("AddSAPB1Db");
            }
        }

        private bool _addSAPB1Dim1;
        public bool AddSAPB1Dim1
        {
            get
            {
                return _addSAPB1Dim1;
            }
            set
            {
                if (_addSAPB1Dim1 == value)
                {
                    return;
                }

                _addSAPB1Dim1 = value;
                OnPropertyChanged("AddSAPB1Dim1");
            }
        }

        private bool _addSAPB1Dim2;
        public bool AddSAPB1Dim2
        {
            get
            {
                return _addSAPB1Dim2;
            }
            set
            {
                if (_addSAPB1Dim2 == value)
                {
                    return;
                }

                _addSAPB1Dim2 = value;
                OnPropertyChanged("AddSAPB1Dim2");
            }
        }

        private bool _addSAPB1Dim3;
        public bool AddSAPB1Dim3
        {
            get
            {
                return _addSAPB1Dim3;
            }
            set
            {
                if (_addSAPB1Dim3 == value)
                {
                    return;
                }

                _addSAPB1Dim3 = value;
                OnPropertyChanged("AddSAPB1Dim3");
            }
        }

        private bool _addSAPB1Dim4;
        public bool AddSAPB1Dim4
        {
            get
            {
                return _addSAPB1Dim4;
            }
            set
            {
                if (_addSAPB1Dim4 == value)
                {
                    return;
                }

                _addSAPB1Dim4 = value;
                OnPropertyChanged("AddSAPB1Dim4");
            }
        }

        private bool _addSAPB1Dim5;
        public bool AddSAPB1Dim5
        {
            get
            {
                return _addSAPB1Dim5;
            }
            set
            {
                if (_addSAPB1Dim5 == value)
                {
                    return;
                }

                _addSAPB1Dim5 = value;
                OnPropertyChanged("AddSAPB1Dim5");
            }
        }

        /// <summary>
        /// Held only in this view model, like the other SAP B1 option flags. It starts false and
        /// raises PropertyChanged only when its value actually changes.
        /// </summary>
        private bool _importSAPB1Actuals;
        public bool ImportSAPB1Actuals
        {
            get
            {
                return _importSAPB1Actuals;
            }
            set
            {
                if (_importSAPB1Actuals == value)
                {
                    return;
                }

                _importSAPB1Actuals = value;
                OnPropertyChanged("ImportSAPB1Actuals");
            }
        }

        /// <summary>
        /// Local flag like those above. Nothing in this class stores it in `Settings`.
        /// </summary>
        private bool _exportBudgets;
        public bool ExportBudgets
        {
            get
            {
                return _exportBudgets;
            }
            set
            {
                if (_exportBudgets == value)
                {
                    return;
                }

                _exportBudgets = value;
                OnPropertyChanged("ExportBudgets");
            }
        }

        #endregion

        #region Main1
        
        /// <summary>
        /// Each get asks `ViewModelFactory` for a collection view model over the matching
        /// `Settings` collection. `Refresh` goes through these same getters.
        /// </summary>
        public CurrencyCollectionViewModel CurrencyCollection
        {
            get
            {
                return ViewModelFactory.GetCollectionViewModel<CurrencyCollectionViewModel, Model.Currency>(Settings.CurrencyCollection); 
            }
        }

        public TaxRateCollectionViewModel TaxRateCollection
        {
            get
            {
                return ViewModelFactory.GetCollectionViewModel<TaxRateCollectionViewModel, SalesTaxRate>(Settings.SalesTaxRateCollection); 
            }
        }

        public ProfileCollectionViewModel ProfileCollection
        {
            get
            {
                return ViewModelFactory.GetCollectionViewModel<ProfileCollectionViewModel, Profile>(Settings.ProfileCollection); 
            }
        }

        /// <summary>
        /// `Settings.IncomeTaxRateBanding` is passed as a single `Banding` to `GetNodeViewModel`,
        /// unlike the surrounding getters, which call `GetCollectionViewModel`.
        /// </summary>
        public BandingCollectionViewModel BandingCollection
        {
            get
            {
                return ViewModelFactory.GetNodeViewModel<BandingCollectionViewModel, Banding>(Settings.IncomeTaxRateBanding); 
            }
        }

        /// <summary>
        /// Wraps `Settings.Bonuses` as a value list through `GetValueListViewModel`. `Refresh`
        /// calls `Refresh` on the result of this getter.
        /// </summary>
        public ValueListViewModel Bonuses
        {
            get
            { 
                return ViewModelFactory.GetValueListViewModel<Model.Bonuses>(Settings.Bonuses); 
            }
        }

        public PensionCollectionViewModel PensionCollection
        {
            get
            {
                return ViewModelFactory.GetCollectionViewModel<PensionCollectionViewModel, PensionScheme>(Settings.PensionSchemeCollection);               
            }
        }

        public ContractRetentionSchemeCollectionViewModel ContractRetentionCollection
        {
            get
            {
                return ViewModelFactory.GetCollectionViewModel<ContractRetentionSchemeCollectionViewModel, ContractRetentionScheme>(Settings.ContractRetentionSchemeCollection);               
            }
        }

        /// <summary>
        /// Uses `PensionScheme` as the element type, the same as `PensionCollection`, but over
        /// `Settings.NationalInsuranceSchemeCollection`.
        /// </summary>
        public NationalInsuranceCollectionViewModel NationalInsuranceCollection
        {
            get
            {
                return ViewModelFactory.GetCollectionViewModel<NationalInsuranceCollectionViewModel, PensionScheme>(Settings.NationalInsuranceSchemeCollection);
            }
        }

        /// <summary>
        /// Becomes false once `Forecast.ActualsStarted` is true. It has no setter and raises no
        /// notification, so bindings see a change only when they read it again.
        /// </summary>
        public bool EnablePension
        {
            get
            {
                return !Forecast.ActualsStarted;
            }
        }
       
        #endregion

        #region Others
        /// <summary>
        /// Wraps each `NodeType` in `Settings.ValidPAYEPaymentMethods`. For any other forecast kind
        /// it returns null rather than an empty collection, so a consumer must allow a null list.
        /// </summary>
        public ObservableCollection<ObjectViewModel<NodeType>> ValidPAYEPaymentMethodsVM
        {
            get
            {
                // PAYE can only be calculated for Standard Forecasts
                if (Forecast is StandardForecast)
                {
                    return ViewModelFactory.GetViewModels<ObjectViewModel<NodeType>, NodeType>(Settings.ValidPAYEPaymentMethods);
                }
                return null;
            }
        }

        /// <summary>
        /// The getter wraps the stored `Settings.PAYEPaymentMethod`. The setter reads
        /// `value.ModelObject` before anything else, so value must be non-null. An unchanged method
        /// returns before any refresh work.
        /// </summary>
        public ObjectViewModel<NodeType> PAYEPaymentMethodVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(Settings.PAYEPaymentMethod);
            }
            set
            {
                if (Settings.PAYEPaymentMethod == value.ModelObject)
                {
                    return;
                }

                Settings.PAYEPaymentMethod = value.ModelObject;
                OnPropertyChanged(() => PAYEPaymentMethodVM);
                // All views are refreshed through the main window before the PAYE record's budget
                // rows below get the new derivation type. The budget-row update therefore happens
                // after that refresh.
                MainWindowViewModel.MainWindowVM.RefreshAllViews(); 

                // The view model for `Forecast.PAYERecord` is cast to `RecordViewModel`, which
                // throws if the factory returns another type. Only budget rows whose `BudgetData`
                // is `TotalPAYEPayments` get the new wrapper and a `derivationTypesChanged` call;
                // other rows keep their derivation type.
                foreach (BudgetDataViewModel budgetDataVM in ((RecordViewModel)ViewModelFactory.GetNodeViewModel(Forecast.PAYERecord)).BudgetDataVMs)
                {
                    if (budgetDataVM.BudgetData is TotalPAYEPayments)
                    {
                        budgetDataVM.DerivationTypeVM = value;
                        budgetDataVM.derivationTypesChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Offers exactly two loan-balance choices, in the order listed. Each enum setting in this
        /// region follows the same pair pattern: a `Valid…` list of wrappers and a selected
        /// property that wraps `Settings` on get and unwraps `ModelObject` on set.
        /// </summary>
        public ObservableCollection<ObjectViewModel<ShowLoanBalances>> ValidShowLoanBalancesVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<ShowLoanBalances>, ShowLoanBalances>(
                    ShowLoanBalances.AtBeginningInFirstMonth,
                    ShowLoanBalances.AtBeginningInLastMonth);
            }
        }

        /// <summary>
        /// Choosing `AtBeginningInLastMonth` while `Settings` holds `AtBeginningInFirstMonth`
        /// stores the new value and notifies. Choosing the value already stored returns without a
        /// write.
        /// </summary>
        public ObjectViewModel<ShowLoanBalances> SelectedShowLoanBalancesVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<ShowLoanBalances>, ShowLoanBalances>(Settings.ShowLoanBalances);
            }
            set
            {
                if (Settings.ShowLoanBalances == value.ModelObject)
                {
                    return;
                }

                Settings.ShowLoanBalances = value.ModelObject;
                OnPropertyChanged(() => SelectedShowLoanBalancesVM);
            }
        }

        /// <summary>
        /// Offers two timings for stock-on-hand cost per unit, `Closing` then `Opening`, as
        /// wrappers for `SelectedStockOnHandCostPerUnitMonthTimingVM`.
        /// </summary>
        public ObservableCollection<ObjectViewModel<StockOnHandCostPerUnitMonthTiming>> ValidStockOnHandCostPerUnitMonthTimingVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<StockOnHandCostPerUnitMonthTiming>, StockOnHandCostPerUnitMonthTiming>(
                    StockOnHandCostPerUnitMonthTiming.Closing,
                    StockOnHandCostPerUnitMonthTiming.Opening);
            }
        }

        /// <summary>
        /// Unwraps `value.ModelObject` into `Settings.StockOnHandCostPerUnitMonthTiming`, notifying
        /// only when the stored timing actually changes.
        /// </summary>
        public ObjectViewModel<StockOnHandCostPerUnitMonthTiming> SelectedStockOnHandCostPerUnitMonthTimingVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<StockOnHandCostPerUnitMonthTiming>, StockOnHandCostPerUnitMonthTiming>(Settings.StockOnHandCostPerUnitMonthTiming);
            }
            set
            {
                if (Settings.StockOnHandCostPerUnitMonthTiming == value.ModelObject)
                {
                    return;
                }

                Settings.StockOnHandCostPerUnitMonthTiming = value.ModelObject;
                OnPropertyChanged(() => SelectedStockOnHandCostPerUnitMonthTimingVM);
            }
        }

        /// <summary>
        /// Two weekend payment choices: keep the day as it is, or move it to the following Monday.
        /// </summary>
        public ObservableCollection<ObjectViewModel<WeekendPaymentDay>> ValidWeekendPaymentDayVMs
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<WeekendPaymentDay>, WeekendPaymentDay>(
                    WeekendPaymentDay.DoNotChange,
                    WeekendPaymentDay.PayOnFollowingMonday);
            }
        }

        /// <summary>
        /// Stores the unwrapped `WeekendPaymentDay` in `Settings` and notifies only on a real
        /// change.
        /// </summary>
        public ObjectViewModel<WeekendPaymentDay> SelectedWeekendPaymentDayVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<WeekendPaymentDay>, WeekendPaymentDay>(Settings.WeekendPaymentDay);
            }
            set
            {
                if (Settings.WeekendPaymentDay == value.ModelObject)
                {
                    return;
                }

                Settings.WeekendPaymentDay = value.ModelObject;
                OnPropertyChanged(() => SelectedWeekendPaymentDayVM);
            }
        }

        /// <summary>
        /// One option list serves both allocation settings below. Debtors and creditors choose from
        /// the same two methods but store their choices separately.
        /// </summary>
        public ObservableCollection<ObjectViewModel<InvoicesAllocationMethod>> ValidInvoicesAllocationMethodsVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<InvoicesAllocationMethod>, InvoicesAllocationMethod>(
                    InvoicesAllocationMethod.InMonthInDaysOutstanding,
                    InvoicesAllocationMethod.OnDaysOutstanding);
            }
        }

        /// <summary>
        /// Reads and writes `Settings.DebtorInvoicesAllocationMethod`, independent of the creditor
        /// setting.
        /// </summary>
        public ObjectViewModel<InvoicesAllocationMethod> DebtorInvoicesAllocationMethodVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<InvoicesAllocationMethod>, InvoicesAllocationMethod>(Settings.DebtorInvoicesAllocationMethod);
            }
            set
            {
                if (Settings.DebtorInvoicesAllocationMethod == value.ModelObject)
                {
                    return;
                }

                Settings.DebtorInvoicesAllocationMethod = value.ModelObject;
                OnPropertyChanged(() => DebtorInvoicesAllocationMethodVM);
            }
        }

        /// <summary>
        /// Reads and writes `Settings.CreditorInvoicesAllocationMethod`. Changing it does not
        /// notify or alter the debtor choice.
        /// </summary>
        public ObjectViewModel<InvoicesAllocationMethod> CreditorInvoicesAllocationMethodVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<InvoicesAllocationMethod>, InvoicesAllocationMethod>(Settings.CreditorInvoicesAllocationMethod); 
            }
            set
            {
                if (Settings.CreditorInvoicesAllocationMethod == value.ModelObject)
                {
                    return;
                }

                Settings.CreditorInvoicesAllocationMethod = value.ModelObject; 
                OnPropertyChanged(() => CreditorInvoicesAllocationMethodVM);        
            }
        }

        /// <summary>
        /// Two interest methods, `Compound` and `Simple`, for `InterestMethodVM`.
        /// </summary>
        public ObservableCollection<ObjectViewModel<InterestMethod>> ValidInterestMethodsVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<InterestMethod>, InterestMethod>(
                    InterestMethod.Compound,
                    InterestMethod.Simple);
            }
        }

        /// <summary>
        /// Maps to `Settings.ForecastInterestMethod`, with the same equality guard as the other
        /// enum selections.
        /// </summary>
        public ObjectViewModel<InterestMethod> InterestMethodVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<InterestMethod>, InterestMethod>(Settings.ForecastInterestMethod);
            }
            set
            {
                if (Settings.ForecastInterestMethod == value.ModelObject)
                {
                    return;
                }

                Settings.ForecastInterestMethod = value.ModelObject;
                OnPropertyChanged(()=>InterestMethodVM);
            }
        }

        /// <summary>
        /// The boolean options from here to the end of the region are direct pass-throughs to the
        /// same-named `Settings` members. Each returns early on an unchanged value, so toggling a
        /// checkbox back and forth raises one notification per real change.
        /// </summary>
        public bool IncludeAllowanceInTaxCalculations
        {
            get
            {
                return Settings.IncludeAllowanceInTaxCalculations;
            }
            set
            {
                if (Settings.IncludeAllowanceInTaxCalculations == value)
                {
                    return;
                }

                Settings.IncludeAllowanceInTaxCalculations = value;
                OnPropertyChanged(() => IncludeAllowanceInTaxCalculations);
            }
        }

        public bool CalculateTaxAndDividendsOnNegativeProfits
        {
            get
            {
                return Settings.CalculateTaxAndDividendsOnNegativeProfits;
            }
            set
            {
                if (Settings.CalculateTaxAndDividendsOnNegativeProfits == value)
                {
                    return;
                }

                Settings.CalculateTaxAndDividendsOnNegativeProfits = value;
                OnPropertyChanged(() => CalculateTaxAndDividendsOnNegativeProfits);
            }
        }

        public bool AllowNegativeStockBalances
        {
            get
            {
                return Settings.AllowNegativeStockBalances;
            }
            set
            {
                if (Settings.AllowNegativeStockBalances == value)
                {
                    return;
                }

                Settings.AllowNegativeStockBalances = value;
                OnPropertyChanged(() => AllowNegativeStockBalances);
            }
        }

        public bool UseBackwardsDaysOnHand
        {
            get
            {
                return Settings.UseBackwardsDaysOnHand;
            }
            set
            {
                if (Settings.UseBackwardsDaysOnHand == value)
                {
                    return;
                }

                Settings.UseBackwardsDaysOnHand = value;
                OnPropertyChanged(() => UseBackwardsDaysOnHand);
            }
        }

        public bool HolidayInterestPaymentsForCompoundInterest
        {
            get
            {
                return Settings.HolidayInterestPaymentsForCompoundInterest;
            }
            set
            {
                if (Settings.HolidayInterestPaymentsForCompoundInterest == value)
                {
                    return;
                }

                Settings.HolidayInterestPaymentsForCompoundInterest = value;
                OnPropertyChanged(() => HolidayInterestPaymentsForCompoundInterest);
            }
        }

        /// <summary>
        /// When set, this flag and `DisableActualsProfileCalculation` are only stored.
        /// `Settings.Calculate` in `OnClosingOk` is the first place in this class that runs after
        /// they change.
        /// </summary>
        public bool DisableForecastRecordCalculation
        {
            get
            {
                return Settings.DisableForecastRecordCalculation;
            }
            set
            {
                if (Settings.DisableForecastRecordCalculation == value)
                {
                    return;
                }

                Settings.DisableForecastRecordCalculation = value;
                OnPropertyChanged(() => DisableForecastRecordCalculation);
            }
        }

        public bool DisableActualsProfileCalculation
        {
            get
            {
                return Settings.DisableActualsProfileCalculation;
            }
            set
            {
                if (Settings.DisableActualsProfileCalculation == value)
                {
                    return;
                }

                Settings.DisableActualsProfileCalculation = value;
                OnPropertyChanged(() => DisableActualsProfileCalculation);
            }
        }

        public bool IsFactoringDebtorsBalance
        {
            get
            {
                return Settings.IsFactoringDebtorsBalance;
            }
            set
            {
                if (Settings.IsFactoringDebtorsBalance == value)
                {
                    return;
                }

                Settings.IsFactoringDebtorsBalance = value;
                OnPropertyChanged(() => IsFactoringDebtorsBalance);
            }
        }

        public bool ExcludeExtraOrdinaryTaxCalculation
        {
            get
            {
                return Settings.ExcludeExtraOrdinaryTaxCalculation;
            }
            set
            {
                if (Settings.ExcludeExtraOrdinaryTaxCalculation == value)
                {
                    return;
                }

                Settings.ExcludeExtraOrdinaryTaxCalculation = value;
                OnPropertyChanged(() => ExcludeExtraOrdinaryTaxCalculation);
            }
        }

        /// <summary>
        /// Built from `Forecast.GetProvisionsDestinations()` on every read, so the list reflects
        /// the forecast's nodes at the moment it is bound.
        /// </summary>
        public ObservableCollection<TreeViewItemViewModel> ValidProvisionsDestinationsVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<TreeViewItemViewModel, Model.Node>(Forecast.GetProvisionsDestinations());
            }
        }

        /// <summary>
        /// The setting holds only a node id. The getter resolves it through `Node.GetNode`; the
        /// setter compares node objects and stores `value.ModelObject.NodeId`. Example: picking a
        /// node whose id is already saved returns early, while a different node saves its id and
        /// notifies.
        /// </summary>
        public TreeViewItemViewModel ProvisionsDestinationVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<TreeViewItemViewModel, Model.Node>(Model.Node.GetNode(Settings.ProvisionsDestinationNodeId));
            }
            set
            {
                if (Model.Node.GetNode(Settings.ProvisionsDestinationNodeId) == value.ModelObject)
                {
                    return;
                }

                Settings.ProvisionsDestinationNodeId = value.ModelObject.NodeId;
                OnPropertyChanged(() => ProvisionsDestinationVM);
            }
        }

        /// <summary>
        /// Two sources for the courtesy message, used by `MessageSourceVM`.
        /// </summary>
        public ObservableCollection<ObjectViewModel<CourtesyMessageSource>> ValidCourtesyMessageSourcesVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<CourtesyMessageSource>, CourtesyMessageSource>(
                    CourtesyMessageSource.UseLowestLevelEntityReportHeaderMessage,
                    CourtesyMessageSource.UseRecordEditDialogMessage);
            }
        }

        /// <summary>
        /// Stores the unwrapped `CourtesyMessageSource` and notifies only when it differs from the
        /// saved value.
        /// </summary>
        public ObjectViewModel<CourtesyMessageSource> MessageSourceVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<CourtesyMessageSource>, CourtesyMessageSource>(Settings.CourtesyMessageSource);
            }
            set
            {
                if (Settings.CourtesyMessageSource == value.ModelObject)
                {
                    return;
                }

                Settings.CourtesyMessageSource = value.ModelObject;
                OnPropertyChanged(() => MessageSourceVM);
            }
        }

        public bool ShowDate
        {
            get
            {
                return Settings.ShowDate;
            }
            set
            {
                if (Settings.ShowDate == value)
                {
                    return;
                }

                Settings.ShowDate = value;
                OnPropertyChanged(() => ShowDate);
            }
        }

        /// <summary>
        /// The message and page-number placements share the `HorizontalPlacement` type but are
        /// stored in separate `Settings` members, so changing one never notifies the other.
        /// </summary>
        public ObjectViewModel<HorizontalPlacement> MessagePlacementVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<HorizontalPlacement>, HorizontalPlacement>(Settings.MessageHorizontalPlacement);
            }
            set
            {
                if (Settings.MessageHorizontalPlacement == value.ModelObject)
                {
                    return;
                }

                Settings.MessageHorizontalPlacement = value.ModelObject;
                OnPropertyChanged(() => MessagePlacementVM);
            }
        }

        /// <summary>
        /// Compared with string equality, so assigning identical text raises nothing. Null is
        /// stored as given.
        /// </summary>
        public string Message
        {
            get
            {
                return Settings.Message;
            }
            set
            {
                if (Settings.Message == value)
                {
                    return;
                }

                Settings.Message = value;
                OnPropertyChanged(() => Message);
            }
        }

        public ObjectViewModel<HorizontalPlacement> PageNumberPlacementVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<HorizontalPlacement>, HorizontalPlacement>(Settings.PageNumberHorizontalPlacement);
            }
            set
            {
                if (Settings.PageNumberHorizontalPlacement == value.ModelObject)
                {
                    return;
                }

                Settings.PageNumberHorizontalPlacement = value.ModelObject;
                OnPropertyChanged(() => PageNumberPlacementVM);
            }
        }

        /// <summary>
        /// From here to the end of the region, notifications use string property names instead of
        /// lambdas. A renamed property must also have its string updated here.
        /// </summary>
        public bool PasswordProtectNewFiles
        {
            get
            {
                return Settings.PasswordProtectNewFiles;
            }
            set
            {
                if (Settings.PasswordProtectNewFiles == value)
                {
                    return;
                }

                Settings.PasswordProtectNewFiles = value;
                OnPropertyChanged("PasswordProtectNewFiles");
            }
        }

        public bool HideZeroRows
        {
            get
            {
                return Settings.HideZeroRows;
            }
            set
            {
                if (Settings.HideZeroRows == value)
                {
                    return;
                }

                Settings.HideZeroRows = value;
                OnPropertyChanged("HideZeroRows");
            }
        }

        public bool ExportDescriptionWithPnl
        {
            get
            {
                return Settings.ExportDescriptionWithPnl;
            }
            set
            {
                if (Settings.ExportDescriptionWithPnl == value)
                {
                    return;
                }

                Settings.ExportDescriptionWithPnl = value;
                OnPropertyChanged("ExportDescriptionWithPnl");
            }
        }
            
        public bool AllocateGainsLossesToDepreciationDest
        {
            get
            {
                return Settings.AllocateGainsLossesToDepreciationDest;
            }
            set
            {
                if (Settings.AllocateGainsLossesToDepreciationDest == value)
                {
                    return;
                }

                Settings.AllocateGainsLossesToDepreciationDest = value;
                OnPropertyChanged("AllocateGainsLossesToDepreciationDest");
            }
        }

        public bool SeparateCashReceiptsBySections
        {
            get
            {
                return Settings.SeparateCashReceiptsBySections;
            }
            set
            {
                if (Settings.SeparateCashReceiptsBySections == value)
                {
                    return;
                }

                Settings.SeparateCashReceiptsBySections = value;
                OnPropertyChanged("SeparateCashReceiptsBySections");
            }
        }

        #endregion

        /// <summary>
        /// The setter has no equality guard and raises a notification for
        /// `ParameterDefaultsReceiptsVM` rather than for itself, because which parameter list is
        /// shown depends on the chosen method.
        /// </summary>
        public ObjectViewModel<NodeType> Receipts_DefaultDerivationTypeVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(Settings.DefaultReceiptsMethod);
            }
            set
            {
                Settings.DefaultReceiptsMethod = value.ModelObject;
                
                OnPropertyChanged(() => ParameterDefaultsReceiptsVM);
            }
        }

        /// <summary>
        /// Maps the current receipts method to its default parameters. `DaysCreditDerivations`
        /// gives the days-credit list, `HistoryProRataDerivations` gives the profile list, and any
        /// other method gives null, meaning there is no parameter panel.
        /// </summary>
        public ValueListViewModel ParameterDefaultsReceiptsVM
        {
            get
            {
                switch (Receipts_DefaultDerivationTypeVM.ModelObject)
                {
                    case NodeType.DaysCreditDerivations:
                        return ViewModelFactory.GetValueListViewModel<Model.ValueList>(Settings.ParameterDefaultsReceiptsDaysCredit);
                    case NodeType.HistoryProRataDerivations:
                        return ViewModelFactory.GetValueListViewModel<Model.ValueList>(Settings.ParameterDefaultsReceiptsProfile);
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Mirrors the receipts pair: the setter stores the method unguarded and announces
        /// `ParameterDefaultsPaymentsVM` so the dependent panel is read again.
        /// </summary>
        public ObjectViewModel<NodeType> Payments_DefaultDerivationTypeVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(Settings.DefaultPaymentsMethod);
            }
            set
            {                
                Settings.DefaultPaymentsMethod = value.ModelObject;
               
                OnPropertyChanged(()=>ParameterDefaultsPaymentsVM);
            }
        }

        /// <summary>
        /// Same mapping as receipts, over the payments lists: days-credit or profile, or null for
        /// any other method.
        /// </summary>
        public ValueListViewModel ParameterDefaultsPaymentsVM
        {
            get
            {
                switch (Payments_DefaultDerivationTypeVM.ModelObject)
                {
                    case NodeType.DaysCreditDerivations:
                        return ViewModelFactory.GetValueListViewModel<Model.ValueList>(Settings.ParameterDefaultsPaymentsDaysCredit);
                    case NodeType.HistoryProRataDerivations:
                        return ViewModelFactory.GetValueListViewModel<Model.ValueList>(Settings.ParameterDefaultsPaymentsProfile);
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Unlike the receipts and payments setters, this one stores the add-to-stock method
        /// without raising any notification.
        /// </summary>
        public ObjectViewModel<NodeType> AddToStock_DefaultDerivationTypeVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(Settings.DefaultAddToStockMethod);
            }
            set
            {
                Settings.DefaultAddToStockMethod = value.ModelObject;
            }
        }

        /// <summary>
        /// Only `DaysOnHandDerivations` has default parameters here. Every other add-to-stock
        /// method yields null.
        /// </summary>
        public ValueListViewModel ParameterDefaultsAddtoStockVM
        {
            get
            {
                switch (AddToStock_DefaultDerivationTypeVM.ModelObject)
                {
                    case NodeType.DaysOnHandDerivations:
                        return ViewModelFactory.GetValueListViewModel<Model.ValueList>(Settings.ParameterDefaultsDaysOnHand);
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Stores the default depreciation method with no equality guard and notifies this property
        /// itself.
        /// </summary>
        public ObjectViewModel<NodeType> Depreciation_DefaultDataDecoratorTypeVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<NodeType>, NodeType>(Settings.DefaultDepreciationMethod);
            }
            set
            {
                Settings.DefaultDepreciationMethod = value.ModelObject;

                OnPropertyChanged(() => Depreciation_DefaultDataDecoratorTypeVM);
                
            }
        }

        /// <summary>
        /// Built from `Forecast.GetDepreciationDestinations()` on each read.
        /// </summary>
        public ObservableCollection<TreeViewItemViewModel> ValidDepreciationDestinationsVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<TreeViewItemViewModel, Node>(Forecast.GetDepreciationDestinations());
            }
        }
        
        /// <summary>
        /// Stored as a node id, like the provisions destination. A null value or an unchanged node
        /// returns before anything is written.
        /// </summary>
        public TreeViewItemViewModel DefaultDepreciationDestinationsVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<TreeViewItemViewModel, Node>(Node.GetNode(Settings.DefaultDepreciationDestinationNodeId));
            }
            set
            {
                if (value == null || Node.GetNode(Settings.DefaultDepreciationDestinationNodeId) == value.ModelObject)
                {
                    return;
                }

                Settings.DefaultDepreciationDestinationNodeId = value.ModelObject.NodeId;
                OnPropertyChanged(() => DefaultDepreciationDestinationsVM);
            }
        }

        /// <summary>
        /// `Settings` holds the rate as a fraction and the dialog shows it as a percentage. A
        /// stored 0.25 reads as 25, and entering 12.5 stores 0.125. The equality check compares the
        /// scaled value, so re-entering 25 is a no-op.
        /// </summary>
        public decimal AllowanceDeminishingRate
        {
            get
            {
                return Settings.DefaultAllowanceDeminishingRate * 100;
            }
            set
            {
                if (Settings.DefaultAllowanceDeminishingRate * 100 == value)
                {
                    return;
                }

                Settings.DefaultAllowanceDeminishingRate = value / 100;
                OnPropertyChanged(() => AllowanceDeminishingRate);
            }
        }

        /// <summary>
        /// Same percentage scaling as the allowance rate. A stored 0.2 shows as 20, and entering 15
        /// stores 0.15.
        /// </summary>
        public decimal DepreciationPercent
        {
            get
            {
                return Settings.DefaultDepreciationPercent * 100;
            }
            set
            {
                if (Settings.DefaultDepreciationPercent * 100 == value)
                {
                    return;
                }

                Settings.DefaultDepreciationPercent = value / 100;
                OnPropertyChanged(() => DepreciationPercent);
            }
        }

        /// <summary>
        /// Stored and shown without scaling, unlike the two percentage properties above.
        /// </summary>
        public decimal PersonalAllowanceLimit
        {
            get
            {
                return Settings.DefaultPersonalAllowanceLimit;
            }
            set
            {
                if (Settings.DefaultPersonalAllowanceLimit == value)
                {
                    return;
                }

                Settings.DefaultPersonalAllowanceLimit = value;
                OnPropertyChanged(() => PersonalAllowanceLimit);
            }
        }

        /// <summary>
        /// Refreshes the base first, then the currency, tax-rate, profile and bonus view models.
        /// Each parameter-defaults view model is refreshed only when the current method maps to
        /// one; each null check calls the getter, and the call after it calls the getter again.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            CurrencyCollection.Refresh();
            TaxRateCollection.Refresh();
            ProfileCollection.Refresh();
            Bonuses.Refresh();

            if (ParameterDefaultsReceiptsVM != null)
            {
                ParameterDefaultsReceiptsVM.Refresh();
            }

            if (ParameterDefaultsPaymentsVM != null)
            {
                ParameterDefaultsPaymentsVM.Refresh();
            }

            if (ParameterDefaultsAddtoStockVM != null)
            {
                ParameterDefaultsAddtoStockVM.Refresh();
            }
        }

        protected override void OnNext()
        {

        }
    }    
}
