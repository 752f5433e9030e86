/*
 * Drives the Enter Actuals dialog. It holds the entry view models (profit and loss plus balance
 * sheet, or balance sheet alone for the openings subclass) and forwards print, export, import,
 * reset, integration import and child-update commands to the selected one. Paired flags switch
 * between actuals and opening balances, and period, GL-code and mode changes call Refresh, which
 * rebuilds every entry's data view. On OK it updates children, zeroes some balance sheet lines,
 * auto-balances the forecast by the net assets minus capital difference, waits for background
 * tasks and recalculates the records collected in RecordToRecalc.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Dalrilia.ViewModel
{
    public class EnterActualsViewModel : DialogViewModel
    {
        /// <summary>
        /// Rounding steps offered to the user; the first, 1, is the default chosen by
        /// SelectedRoundingVM.
        /// </summary>
        private static int[] ValidRoundings = { 1, 10, 100, 1000 };
        /// <summary>
        /// Fixed period list offered only for the ACT7 integration type; every other type asks its
        /// integration database instead.
        /// </summary>
        private static readonly string[] IntegrationPeriods =
        {
            "BALANCE_BF", "BALANCE_MTH1", "BALANCE_MTH2", "BALANCE_MTH3", "BALANCE_MTH4", "BALANCE_MTH5", "BALANCE_MTH6", "BALANCE_MTH7", "BALANCE_MTH8", "BALANCE_MTH9", "BALANCE_MTH10", "BALANCE_MTH11",
            "BALANCE_MTH12"
        };

        internal readonly Dictionary<Tuple<int?, bool, int>, decimal> NewValues = new Dictionary<Tuple<int?, bool, int>, decimal>();
        /// <summary>
        /// Records that need recalculating when the dialog closes with OK; a HashSet means a record
        /// added several times is recalculated once.
        /// </summary>
        internal readonly HashSet<Record> RecordToRecalc = new HashSet<Record>();

        public EnterActualsViewModel()
            : base(null)
        {
            // Starts on the forecast's current actuals period rather than the -1 field default.
            _selectedPeriodIndex = Forecast.CurrentActualsIndex;

            this.PrintCommand = new RelayCommand((param) => this.Print(), (param) => MainWindowViewModel.MainWindowVM.IsEnabledPrinting);
            this.ExportCommand = new RelayCommand(param => this.Export());
            this.ImportCommand = new RelayCommand(param => this.Import(), param => this.CanImport());
            this.ResetCommand = new RelayCommand(param => this.Reset());
            this.ImportFromIntegrationCommand = new RelayCommand((param) => this.ImportFromIntegration(), (param) => this.CanImportFromIntegration());
            this.ToggleShowingGLCommand = new RelayCommand((param) => this.ToggleShowingGL(), (param) => this.CanShowGL());
            this.UpdateChildrenCommand = new RelayCommand(param => this.UpdateChildren());

            Forecast.InitOpenings();
        }

        public RelayCommand PrintCommand { get; private set; }
        public RelayCommand ExportCommand { get; private set; }
        public RelayCommand ImportCommand { get; private set; }
        public RelayCommand ResetCommand { get; private set; }
        public RelayCommand UpdateChildrenCommand { get; private set; }
        public RelayCommand ImportFromIntegrationCommand { get; private set; }
        public RelayCommand ToggleShowingGLCommand { get; private set; }

        private bool _canCancel = true;
        public override bool CanCancel => _canCancel;

        public override bool ShowCancel => true;

        public override string EnglishName => "Enter Actuals";
        /// <summary>
        /// Joins the string form of each entry view model with " &amp; " between the "Actual "
        /// prefix and the " for &lt;period label&gt;" suffix.
        /// </summary>
        public virtual string DisplayName => this.ReportNamePrefix + string.Join(" & ", this.ActualsEntryVMs) + this.ReportNameSuffix;
        public virtual string ReportName => this.ReportNamePrefix + this.SelectedActualsEntryVM.EnglishName + this.ReportNameSuffix;
        protected virtual string ReportNamePrefix => "Actual ";
        protected virtual string ReportNameSuffix => " for " + Forecast.Periods[this.SelectedPeriodIndex].Label;
        /// <summary>
        /// Created once on first read with fixed layout: 780-unit columns, 96-unit padding, Arial
        /// at size 10.
        /// </summary>
        public FlowDocument ActualReport
        {
            get
            {
                if (this._actualReport == null)
                {
                    this._actualReport = new FlowDocument();
                    this._actualReport.ColumnWidth = 780;
                    this._actualReport.PagePadding = new Thickness(96);
                    this._actualReport.FontFamily = new FontFamily("Arial");
                    this._actualReport.FontSize = 10;
                    this._actualReport.FontStyle = FontStyles.Normal;
                }
                return this._actualReport;
            }
        }
        private FlowDocument _actualReport = null;

        public ObservableCollection<ActualsEntryViewModel> ActualsEntryVMs
        {
            get
            {
                if (_actualsEntryVMs == null)
                {
                    _actualsEntryVMs = new ObservableCollection<ActualsEntryViewModel>();
                    // The openings subclass gets only the balance sheet entry, so index 0, the
                    // default selection, is balance sheet there and profit and loss otherwise.
                    if (!(this is EnterOpeningsViewModel))
                        _actualsEntryVMs.Add(new ProfitAndLossEntryViewModel(this));
                    _actualsEntryVMs.Add(new BalanceSheetEntryViewModel(this));
                }
                return _actualsEntryVMs;
            }
        }
        private ObservableCollection<ActualsEntryViewModel> _actualsEntryVMs = null;

        public ActualsEntryViewModel SelectedActualsEntryVM
        {
            get
            {
                if (_selectedActualsEntryVM == null)
                {
                    _selectedActualsEntryVM = this.DefaultActualsEntryVM;
                }
                return _selectedActualsEntryVM;
            }
            set
            {
                _selectedActualsEntryVM = value;
            }
        }
        private ActualsEntryViewModel _selectedActualsEntryVM = null;

        public virtual ActualsEntryViewModel DefaultActualsEntryVM => this.ActualsEntryVMs[0];

        /// <summary>
        /// IsOpeningChecked and IsActualsChecked are kept as opposites: setting either writes the
        /// other's field directly and refreshes once, and setting the current value does nothing.
        /// </summary>
        public virtual bool IsOpeningChecked
        {
            get => _isOpeningChecked;
            set
            {
                if (_isOpeningChecked == value)
                    return;
                _isOpeningChecked = value;
                _isActualsChecked = !value;
                this.Refresh();
            }
        }
        private bool _isOpeningChecked = false;

        public virtual bool IsActualsChecked
        {
            get => _isActualsChecked;
            set
            {
                if (_isActualsChecked == value)
                    return;
                _isActualsChecked = value;
                _isOpeningChecked = !value;
                this.Refresh();
            }
        }
        private bool _isActualsChecked = true;

        public virtual bool IsVisibleActuals => true;
        public virtual bool IsVisibleOpenings => false;
        public virtual bool IsVisiblePeriodLabels => this.IsActualsChecked;

        public int SelectedPeriodIndex
        {
            // Opening mode reports -1 whatever is stored, so the stored period comes back
            // unchanged when switching back to actuals.
            get => this.IsOpeningChecked ? -1 : _selectedPeriodIndex;
            set
            {
                if (_selectedPeriodIndex == value)
                    return;
                _selectedPeriodIndex = value;
                // Choosing a period past the current actuals index asks for confirmation, and only
                // OK advances CurrentActualsIndex; the selection is kept either way. Example:
                // current index 3, select 5, press Cancel, and CurrentActualsIndex stays 3 while
                // the selected period is 5.
                if (Forecast.CurrentActualsIndex < value)
                {
                    bool? dialogResult = DialogFactory.ShowMessageBoxOkCancel("Please confirm that you wish to enter actual data to " + Forecast.Periods[this.SelectedPeriodIndex].Label + ".", "Enter Actuals");
                    if (dialogResult.HasValue && dialogResult.Value)
                    {
                        Forecast.CurrentActualsIndex = this.SelectedPeriodIndex;
                    }
                }
                this.Refresh();
            }
        }
        private int _selectedPeriodIndex = -1;

        public bool IsVisibileGL => _isVisibileGL;
        private bool _isVisibileGL = false;
        public void ToggleShowingGL()
        {
            // Notifies the label change and then refreshes, so the button text and the grid switch
            // together.
            _isVisibileGL = !_isVisibileGL;
            OnPropertyChanged(() => ShowGLLabel);
            this.Refresh();
        }
        public bool CanShowGL() => true;
        /// <summary>
        /// The localized key is "Hide" while GL codes are shown and "Show GL Code" while they are
        /// hidden.
        /// </summary>
        public string ShowGLLabel => DataAccessLayer.Localization.GetLocalizedLabel(_isVisibileGL ? "Hide" : "Show GL Code");

        public int IndexRoundings
        {
            get => this._indexRoundings;
            set
            {
                if (this._indexRoundings == value)
                    return;
                this._indexRoundings = value;
            }
        }
        private int _indexRoundings = 0;

        /// <summary>
        /// IsRoundUpChecked and IsRoundDownChecked are kept as opposites like the mode flags, but
        /// changing them neither refreshes nor raises notifications.
        /// </summary>
        public bool IsRoundUpChecked
        {
            get => _isRoundUpChecked;
            set
            {
                if (_isRoundUpChecked == value)
                    return;
                _isRoundUpChecked = value;
                _isRoundDownChecked = !value;
            }
        }
        private bool _isRoundUpChecked = true;

        public bool IsRoundDownChecked
        {
            get => _isRoundDownChecked;
            set
            {
                if (_isRoundDownChecked == value)
                    return;
                _isRoundDownChecked = value;
                _isRoundUpChecked = !value;
            }
        }
        private bool _isRoundDownChecked = false;

        public bool CanSelectIntegrationPeriod
        {
            get
            {
                // An integration period can be chosen only for an actual period, never in opening
                // mode, where the index is -1.
                return SelectedPeriodIndex > -1;
            }
        }

        public ObservableCollection<ObjectViewModel<int>> ValidRoundingsVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<int>, int>(ValidRoundings);
            }
        }
        public ObservableCollection<ObjectViewModel<string>> ValidIntegrationPeriodVM
        {
            
            get
            {
                // ACT7 uses the fixed list; other types query the integration database on every
                // read, and each read returns a new collection.
                if (Forecast.SoftwareIntegrationType == SoftwareIntegrationType.ACT7)
                {
                    return ViewModelFactory.GetViewModels<ObjectViewModel<string>, string>(IntegrationPeriods);
                }
                else
                {
                    return ViewModelFactory.GetViewModels<ObjectViewModel<string>, string>(Forecast.IntegrationSettings.IntegrationDB.GetIntegrationPeriods());
                }
            }
        }
    
        public DateTime ForecastStartDate
        {
            get
            {
                return Forecast.ForecastStartDate;
            }
            // Assignments are ignored; the start date always comes from the forecast.
            set
            {
            }
        }
        public ObjectViewModel<string> SelectedIntegrationPeriod {
            get
            {
                if (_selectedIntegrationPeriod == null)
                {
                    // Builds the full month name, a space and the four-digit year of
                    // CurrentActualsDate, then selects the first period whose text matches
                    // exactly. With no match index 0 is used, and an empty period list makes that
                    // indexing throw.
                    string currentActualsEOM = Forecast.CurrentActualsDate.ToString("MMMM") + " " + Forecast.CurrentActualsDate.ToString("yyyy");

                    int ind = 0;
                    for (int i = 0; i < ValidIntegrationPeriodVM.Count; i++)
                    {
                        if (ValidIntegrationPeriodVM[i].ModelObject.ToString() == currentActualsEOM)
                        {
                            ind = i;
                            break;
                        }
                    }
                    _selectedIntegrationPeriod = ValidIntegrationPeriodVM[ind];
                }
                return _selectedIntegrationPeriod;
            }
            set
            {
                if (_selectedIntegrationPeriod == value)
                    return;
                _selectedIntegrationPeriod = value;
            }
        }
        public DateTime SelectedIntegrationDateTime
        {
            get
            {
                // DateTime.MinValue marks "not chosen yet", and the first read replaces it with
                // the forecast start date.
                if (_selectedIntegrationDateTime == DateTime.MinValue)
                {
                    _selectedIntegrationDateTime = ForecastStartDate;
                }
                    
                return _selectedIntegrationDateTime;
            }
            set
            {
                if (_selectedIntegrationDateTime == value)
                    return;
                _selectedIntegrationDateTime = value;
            }
        }
        public ObjectViewModel<int> SelectedRoundingVM
        {
            get
            {
                if (_selectedRoundingVM == null)
                {
                   
                    // Defaults to the first rounding step, 1.
                    _selectedRoundingVM = ValidRoundingsVM[0];
                }
                return _selectedRoundingVM; ;
            }
            set
            {
                if (_selectedRoundingVM == value)
                    return;
                _selectedRoundingVM = value;
            }
        }
        public bool IsEnabledIntegration
        {
            get
            {
            
                // Every integration type except None enables the integration import.
                return Forecast != null && Forecast.SoftwareIntegrationType != SoftwareIntegrationType.None;
            }
        }
        public bool CanSelectValueForPeriod
        {
            get {
                // The five listed types disable value selection. Date selection is enabled only
                // for ACT7MYOB, MYOB and ACCOUNTING_ONLINE, so MYOB_CSV and MIP allow neither.
                return Forecast != null && Forecast.SoftwareIntegrationType != SoftwareIntegrationType.ACT7MYOB && Forecast.SoftwareIntegrationType != SoftwareIntegrationType.MYOB && Forecast.SoftwareIntegrationType != SoftwareIntegrationType.MYOB_CSV && Forecast.SoftwareIntegrationType != SoftwareIntegrationType.ACCOUNTING_ONLINE && Forecast.SoftwareIntegrationType != SoftwareIntegrationType.MIP;
            }
        }
        public bool CanSelectDateForPeriod
        {
            get
            {
                return (Forecast != null && (Forecast.SoftwareIntegrationType == SoftwareIntegrationType.ACT7MYOB || Forecast.SoftwareIntegrationType == SoftwareIntegrationType.MYOB || Forecast.SoftwareIntegrationType == SoftwareIntegrationType.ACCOUNTING_ONLINE));
            }
        }

        private bool CanImportFromIntegration()
        {
            return IsEnabledIntegration;
        }
        public void ImportFromIntegration()
        {
            try
            {              
                // MYOB fetches totals for the selected period, and other types use the entry's own
                // import. Any exception is shown in an error message box instead of being
                // rethrown.
                if(Forecast.SoftwareIntegrationType == SoftwareIntegrationType.MYOB)
                {
                    this.SelectedActualsEntryVM.GetAccountRightTotals(this.SelectedPeriodIndex);
                }
                else
                {
                    this.SelectedActualsEntryVM.ImportFromIntegration();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("An error occured while retrieving data: " + e.Message, "Integration", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private ObjectViewModel<string> _selectedIntegrationPeriod = null;
        private DateTime _selectedIntegrationDateTime = DateTime.MinValue;
        private ObjectViewModel<int> _selectedRoundingVM = null;
        public void Export()
        {
            SelectedActualsEntryVM.Export();
        }

        public virtual void Print()
        {
            SelectedActualsEntryVM.Print();
        }

        public void Reset()
        {
            // The second argument is true only when the selected entry is profit and loss.
            SelectedActualsEntryVM.Reset(SelectedPeriodIndex, this.SelectedActualsEntryVM is ProfitAndLossEntryViewModel);
        }

        public void Import()
        {
            SelectedActualsEntryVM.Import();
        }
        public void UpdateChildren()
        {
            SelectedActualsEntryVM.UpdateChildren();
        }
        public bool CanImport()
        {
            // Profit and loss import also needs an actual period (not -1); other entries need only
            // the entry's own check.
            return SelectedActualsEntryVM.CanImport() && (!(this.SelectedActualsEntryVM is ProfitAndLossEntryViewModel) || this.SelectedPeriodIndex != -1);
        }

        protected override void OnClosingOk()
        {
            UpdateChildren();

            var dataView = this.SelectedActualsEntryVM.DataView;

            var youAreSwina = 0m;
            var bitch = 0m;

            // Name matching ignores case. A later matching row overwrites an earlier value, a
            // missing row leaves its total at 0, and decimal.Parse throws on a cell that cannot be
            // read as a number.
            foreach (DataRow row in dataView.Table.Rows)
            {
                // look for total net assets

                if (row["Name"].ToString().ToLower() == "total net assets")
                {
                    youAreSwina = decimal.Parse(row["LocalCurrency"].ToString());
                }

                if (row["Name"].ToString().ToUpper() == "TOTAL CAPITAL AND RESERVES")
                {
                    bitch = decimal.Parse(row["LocalCurrency"].ToString());
                }
            }

            // For non-profit-and-loss entries, rows whose NodeType is 50012 have their FUTURE_TAX
            // and ACCUM_DEPRECIATION budget lines set to 0. ToList fixes the filtered set before
            // any values are set.
            if (!(this.SelectedActualsEntryVM is ProfitAndLossEntryViewModel))
            {
                foreach (DataRow row in dataView.Table.Rows)
                {
                    if (int.Parse(row["NodeType"].ToString()) == 50012)
                    {
                        var node = Node.GetNode(int.Parse(row["RecordNodeId"].ToString()));

                        foreach (var bd in ((Record)node.ForecastEntity).MoreDisplayedBudgetData.Where(x => (int)x.NodeType == (int)NodeType.FUTURE_TAX || (int)x.NodeType == (int)NodeType.ACCUM_DEPRECIATION).ToList())
                        {

                            this.SelectedActualsEntryVM.SetActualFromDialog(bd.NodeId, true, 0);
                        }
                    }
                }
            }

            // Passes the difference as the imbalance. For example, total net assets 1200 and
            // capital and reserves 1000 give 200 for the selected period, which is -1 in opening
            // mode.
            this.ForecastVM.AutoBalancing(youAreSwina - bitch, this.SelectedPeriodIndex);

            using (new WaitCursor())
            {
                // Blocks the calling thread, polling every 500 ms under a wait cursor, until
                // background tasks finish, and only then recalculates the collected records.
                while (Forecast.IsBackgroundTasking)
                    System.Threading.Thread.Sleep(500); // wait for background tasks to finish
                foreach (Record record in this.RecordToRecalc)
                {
                    record.CalculateInclDependants();
                }
                // The forecast is flagged for recalculation only when at least one record was
                // recalculated, but RecordDataChanged is raised in every case.
                if (this.RecordToRecalc.Count > 0)
                {
                    Forecast.IsRecalcNeeded = true;
                }
                this.ForecastVM.RecordDataChanged();
            }
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }

        /// <summary>
        /// Rebuilds every entry's data view, not just the selected one, so switching between
        /// entries shows current data.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            foreach (ActualsEntryViewModel actualEntryVM in this.ActualsEntryVMs)
            {
                actualEntryVM.RefreshDataView();
            }
        }
    }
}
