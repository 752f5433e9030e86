/*
 * Backs an integration settings dialog for the forecast currently selected in the main window.
 * Most text, date and flag properties read and write that forecast's IntegrationSettings directly,
 * and raise a change notice only when the value really changes. TestMyobAdvancedConnection drives
 * all loading: after a successful connection test it allows import and loads branches, then the
 * UseSubAccounts and UseSegmentSubAccounts flags decide whether sub accounts and segments are
 * fetched. Every fetch goes through ModelObject, cast to ForecastIntegrationSettings, and its
 * IntegrationDB. Picking a branch writes its code back into the settings, and picking a segment
 * loads that segment's values.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using DateTime = System.DateTime;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Dialog view model that also serves as the dialog's IIntegrationSettings implementation.
    /// </summary>
    public class MyobAdvancedIntegrationViewModel : DialogViewModel,IIntegrationSettings
    {
        public override string EnglishName { get { return "Acumatica MYOB Adv - Integration Settings"; } }
        /// <summary>
        /// Created in the constructor and bound to the dialog's connection test action.
        /// </summary>
        public RelayCommand TestMyobAdvancedConnectionCommand { get; private set; }


        /// <summary>
        /// Starts at -1 so no segment is marked until GetSegments finds one flagged as selected.
        /// </summary>
        private int _SelectedSegmentIndex = -1;
        /// <summary>
        /// Set to true only by a successful connection test and never set back to false in this
        /// class.
        /// </summary>
        private bool _isImportAllowed;
        private bool _useSubAccounts;
        private bool _useSegmentSubAccounts;
       
        private ObservableCollection<MyobSubAccount> _myobSubAccounts;
        private ObservableCollection<MYOBAdvancedBranch> _MYOBAdvancedBranches;

        private ObservableCollection<MyobSubAccountViewModel> _subAccounts;

        private ObservableCollection<MyobSegments> _myobSegments;

        private ObservableCollection<SegmentValues> _SegmentValues;

        private MyobSegmentViewModel _segementSelected;
        private Branches _branchSelected;

        private ObservableCollection<MyobSegmentViewModel> _Segments;
        private ObservableCollection<Branches> _Branches;

        /// <summary>
        /// Looked up again on every access, so the properties below always edit whichever forecast
        /// is selected at that moment.
        /// </summary>
        public Forecast forecast
        {
            get
            {
                return MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast;
            }
        }

        /// <summary>
        /// The closing and next handlers and SaveDataFieldMap do nothing, because every setter has
        /// already written straight into the forecast's settings.
        /// </summary>
        protected override void OnClosingCancel()
        {

        }

        protected override void OnClosingOk()
        {
            
        }

        protected override void OnNext()
        {
            
        }


        void IIntegrationSettings.SaveDataFieldMap()
        {
            
        }

        /// <summary>
        /// Kept in the DbConnectionString field. The equality check returns early, so setting the
        /// same value raises no notice.
        /// </summary>
        public string ApiPath
        {
            get
            {
                return forecast.IntegrationSettings.DbConnectionString;
            }

            set
            {
                if (forecast.IntegrationSettings.DbConnectionString == value)
                    return;

                forecast.IntegrationSettings.DbConnectionString = value;

                OnPropertyChanged(() => ApiPath);
            }
        }

        /// <summary>
        /// Each of these follows the ApiPath pattern on a reused settings field: CompanyName is
        /// stored as DataFileLocation and Branch as SelectedChartOfAccounts.
        /// </summary>
        public string UserName { get { return forecast.IntegrationSettings.Username; } set { if (forecast.IntegrationSettings.Username == value) return; forecast.IntegrationSettings.Username = value; OnPropertyChanged(() => UserName); } }
        public string CompanyName { get { return forecast.IntegrationSettings.DataFileLocation; } set { if (forecast.IntegrationSettings.DataFileLocation == value) return; forecast.IntegrationSettings.DataFileLocation = value; OnPropertyChanged(() => CompanyName); } }
        public string UserPassword { get { return forecast.IntegrationSettings.Password; } set { if (forecast.IntegrationSettings.Password == value) return; forecast.IntegrationSettings.Password = value; OnPropertyChanged(() => UserPassword); } }
        public string Branch { get { return forecast.IntegrationSettings.SelectedChartOfAccounts; } set { if (forecast.IntegrationSettings.SelectedChartOfAccounts == value) return; forecast.IntegrationSettings.SelectedChartOfAccounts = value; OnPropertyChanged(() => Branch); } }
        public DateTime FinancialYear { get { return forecast.IntegrationSettings.FinancialYear; } set { if (forecast.IntegrationSettings.FinancialYear == value) return; forecast.IntegrationSettings.FinancialYear = value; OnPropertyChanged(() => FinancialYear); } }
        /// <summary>
        /// Read-only for bindings, so TestMyobAdvancedConnection raises its change notice by hand
        /// after setting the field.
        /// </summary>
        public bool IsImportAllowed => _isImportAllowed;

        /// <summary>
        /// Starts from the constructor's settings and is not written back to them. It raises no
        /// notice and only matters when a connection test runs.
        /// </summary>
        public bool UseSubAccounts
        {
            get { return _useSubAccounts; }
            set { _useSubAccounts = value;
            }
        }

        public bool UseSegmentSubAccounts
        {
            get { return _useSegmentSubAccounts; }
            set
            {
                _useSegmentSubAccounts = value; 
            }
        }

        public bool IsTrialBalanceReversed { get { return forecast.IntegrationSettings.IsTrialBalanceReversed; } set { if (forecast.IntegrationSettings.IsTrialBalanceReversed == value) return; forecast.IntegrationSettings.IsTrialBalanceReversed = value; OnPropertyChanged(() => IsTrialBalanceReversed); } }

        public ObservableCollection<MyobSubAccount> MyobSubAccounts
        {
            get { return _myobSubAccounts; }
            set { _myobSubAccounts = value; OnPropertyChanged(() => MyobSubAccounts); }
        }

        public ObservableCollection<MYOBAdvancedBranch> MYOBAdvancedBranches
        {
            get { return _MYOBAdvancedBranches; }
            set { _MYOBAdvancedBranches = value; OnPropertyChanged(() => MYOBAdvancedBranches); }
        }

        public ObservableCollection<MyobSubAccountViewModel> SubAccounts
        {
            get { return _subAccounts; }
            set { _subAccounts = value; OnPropertyChanged(() => SubAccounts); }
        }
        public ObservableCollection<MyobSegments> MyobSegments
        {
            get { return _myobSegments; }
            set { _myobSegments = value; OnPropertyChanged(() => MyobSegments); }
        }

        public ObservableCollection<SegmentValues> SegmentValues
        {
            get { return _SegmentValues; }
            set
            {
                _SegmentValues = value;
                OnPropertyChanged(() => SegmentValues);
            }
        }

        /// <summary>
        /// Null or the same instance is ignored. Otherwise the values for the new segment's
        /// SegmentID load before the notice, so SegmentValues is already current when bindings
        /// react.
        /// </summary>
        public MyobSegmentViewModel SegementSelected
        { get
            {
                return _segementSelected;
            }

                set
            {
                if (_segementSelected == value || value == null)
                    return;

                _segementSelected = value;
                
                GetSegmentValues(_segementSelected.SegmentID);

                OnPropertyChanged(() => SegementSelected);
            }

        }
        

        /// <summary>
        /// Copies BranchCode into Branch, and so into SelectedChartOfAccounts. A null assignment is
        /// ignored, so clearing the UI selection keeps the stored code.
        /// </summary>
        public Branches BranchSelected
        {
            get
            {
                return _branchSelected;
            }

            set
            {
                if (_branchSelected == value || value == null)
                    return;

                _branchSelected = value;

                Branch = _branchSelected.BranchCode;

                OnPropertyChanged(() => BranchSelected);
            }

        }

        /// <summary>
        /// Position in Segment of the segment that GetSegments found flagged as selected.
        /// </summary>
        public int SelectedSegmentIndex
        {
            get { return _SelectedSegmentIndex; }
            set { _SelectedSegmentIndex = value; OnPropertyChanged(() => SelectedSegmentIndex); }
        }

        public ObservableCollection<MyobSegmentViewModel> Segment
        {
            get { return _Segments; }
            set { _Segments = value; OnPropertyChanged(() => Segment); }
        }
        public ObservableCollection<Branches> Branches
        {
            get { return _Branches; }
            set { _Branches = value; OnPropertyChanged(() => Branches); }
        }

        private bool _selectAllSubAccounts;

        public MyobAdvancedIntegrationViewModel(ForecastIntegrationSettings settings)
            : base(settings)
        {
            TestMyobAdvancedConnectionCommand = new RelayCommand(param => TestMyobAdvancedConnection());
            // These flags decide which extra lists TestMyobAdvancedConnection loads.
            UseSubAccounts = settings.UseSubAccounts;
            UseSegmentSubAccounts = settings.UseSegmentSubAccounts;

        }


        /// <summary>
        /// Expects the CheckBox itself as the argument. Any other type throws InvalidCastException.
        /// </summary>
        public virtual void SelectAllChecked(object IsChecked)
        {
            var context = (((System.Windows.Controls.CheckBox)IsChecked).DataContext);

        }
        /// <summary>
        /// Pushes the value to every loaded sub account. SubAccounts must already be filled by
        /// GetSubAccounts, or the loop meets a null collection. No change notice is raised for this
        /// property.
        /// </summary>
        public bool SelectAllSubAccounts
        {
            get { return _selectAllSubAccounts; }
            set
            {
                _selectAllSubAccounts = value;

                foreach (var subAccount in SubAccounts)
                {
                    subAccount.Selected = value;
                }
            }
        }

        public void TestMyobAdvancedConnection()
        {
            try
            {
                // Passed by ref so TestConnection can fill in failure detail, which is added to
                // the failure message.
                string err = "";

                if (((ForecastIntegrationSettings)ModelObject).IntegrationDB.TestConnection(ref err))
                {
                    _isImportAllowed = true;
                    OnPropertyChanged(() => IsImportAllowed);

                    // Errors from loading branches are caught here, so the "Connection OK" message
                    // still shows.
                    try
                    {
                        GetBranches();
                    }
                    catch (Exception)
                    {

                    }

                    DialogFactory.ShowMessageBoxOk("Connection OK", "Acumatica MYOB Adv Integration");
                }
                else
                {
                    DialogFactory.ShowMessageBoxOk("Connection could not be established.\r\nPlease contact support.\r\n" + err, "Integration Database");

                }

                // These run whether or not the test passed. Their exceptions reach the outer catch
                // and produce the "Connection Error" message.
                if (UseSubAccounts)
                    GetSubAccounts();
                if (UseSegmentSubAccounts)
                    GetSegments();

            }
            catch (Exception ex)
            {
                DialogFactory.ShowMessageBoxOk("Connection Error: Please check the details entered. \r\n" + ex.Message, "Acumatica MYOB Adv Integration");
            }

        }

        /// <summary>
        /// Keeps only entries that have a Description and have Active equal to true. For example,
        /// from three entries, one with a null description and one inactive, only the third becomes
        /// a MyobSubAccountViewModel.
        /// </summary>
        public void GetSubAccounts()
        {

            if(MyobSubAccounts != null)
                MyobSubAccounts.Clear();

             ObservableCollection<SubAccount> subAccounts = ((ForecastIntegrationSettings)ModelObject).IntegrationDB.GetSubAccountList(forecast.NodeId);

            // The new collection is assigned before it is filled, so bindings take the replacement
            // through its notice and then see each added item as a collection change.
            SubAccounts = new ObservableCollection<MyobSubAccountViewModel>();
            foreach (var subAccount in subAccounts)
            {
                if (subAccount.Description != null)
                {
                    if(subAccount.Active == true)
                        SubAccounts.Add(new MyobSubAccountViewModel(subAccount));

                }

            }
        }

        /// <summary>
        /// Replaces Branches from the integration database, then reselects the branch whose code
        /// matches the stored code. If several match, the last one wins. If none match,
        /// BranchSelected keeps its earlier value.
        /// </summary>
        public void GetBranches()
        {

            if (MYOBAdvancedBranches != null)
                MYOBAdvancedBranches.Clear();
            
            Branches = ((ForecastIntegrationSettings)ModelObject).IntegrationDB.GetBranchesList();

            // When no code is stored, no branch is selected.
            if(forecast.IntegrationSettings.SelectedChartOfAccounts != null)
            foreach (var branch in Branches)
            {
                if (branch.BranchCode == forecast.IntegrationSettings.SelectedChartOfAccounts)
                    BranchSelected = branch;
            }
        }

        public void GetSegmentValues(string segmentID)
        {

            // The values are scoped to both the segment and the selected forecast's NodeId, and
            // the whole collection is replaced.
            SegmentValues = ((ForecastIntegrationSettings)ModelObject).IntegrationDB.GetSegmentValues(segmentID ,forecast.NodeId);

        }

        /// <summary>
        /// Rebuilds Segment from the database and selects the segment flagged IsSelected.
        /// </summary>
        public void GetSegments()
        {

            if (MyobSegments != null)
                MyobSegments.Clear();

            ObservableCollection<Segment> segments = ((ForecastIntegrationSettings)ModelObject).IntegrationDB.GetSegments(forecast.NodeId);

            Segment = new ObservableCollection<MyobSegmentViewModel>();
            foreach (var segment in segments)
            {
                // SelectedSegmentIndex takes the count before this segment is added, which is the
                // position it is about to get. For example, if the third segment is flagged, two
                // are already in the list and the index is 2. The selected item is a separate view
                // model from the one added, and if several are flagged the last one wins, with
                // values loaded for each.
                if (segment.IsSelected == true)
                {  
                    SegementSelected = new MyobSegmentViewModel(segment);
                    SelectedSegmentIndex = Segment.Count<MyobSegmentViewModel>();
                }

                Segment.Add(new MyobSegmentViewModel(segment));
            }

            


        }
    }
}
