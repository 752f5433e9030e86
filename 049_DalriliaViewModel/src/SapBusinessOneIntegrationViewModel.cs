/*
 * Backs a settings dialog that links a forecast to an accounting integration database, reached
 * either through a SQL Server connection string or a HANA ODBC string. Each edit to server, node,
 * DSN, database, log-in or password rebuilds the whole connection string in the shared settings
 * object, and the "Current" properties read values back out of that string by splitting on ';' and
 * '='. A successful TestConnection passes the string to the integration database, then fills the
 * company, branch, segment and period-map lists and enables import. Dimension "select all" flags
 * are kept as a comma-prefixed list of dimension codes in SelectedDimensions, and a mediator
 * message keeps that list in step with selections made in child segment dialogs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using MediatorLib;

namespace Dalrilia.ViewModel
{
    public class SapBusinessOneIntegrationViewModel : DialogViewModel, IIntegrationSettings, IParentSelectDatabase
    {
        private ObservableCollection<string> _chartsOfAccountsList = new ObservableCollection<string>();

        /// <summary>
        /// Backing field for SelectSegmentValues; it stays null until that property is first read.
        /// </summary>
        public RelayCommand _selectSegmentValues;

        /// <summary>
        /// Values parsed from the stored connection string by the Current* getters. Once a value is
        /// non-empty it is returned as cached and not parsed again, even if the string is rebuilt
        /// later.
        /// </summary>
        private string _currentServer;
        private string _currentDatabase;
        private string _currentServerNode;
        private string _currentDns;

        /// <summary>
        /// Values the user has typed. Null means "not edited", which is why SaveConnectionString
        /// falls back to the matching Current* value with ??.
        /// </summary>
        private string _newServer;
        private string _newServerNode;
        private string _newDNS;
        private string _newDatabase;
        private string _newHanaDatabase;
        /// <summary>
        /// Null means the value has not yet been read; the LogIn and Password getters then fill
        /// these from the connection string.
        /// </summary>
        private string _login;
        private string _password;
        /// <summary>
        /// The authentication choice passed to GetConnectionString. The SqlAuth getter does not
        /// read it; it is set in the constructor from SqlAuth and again by the SqlAuth setter.
        /// </summary>
        private bool _sqlAuth;
        /// <summary>
        /// On SAP integrations this is overwritten on every read of HanaDatabase from
        /// IntegrationDB.IsHanaDatabase, so it works only as a cache.
        /// </summary>
        private bool _HanaDatabase;
        /// <summary>
        /// Ordered list of column-to-period mappings, filled by BuildPeriodMap. It is also handed
        /// to each IntegrationPeriodViewModel, and SaveDataFieldMap writes it back in this order.
        /// </summary>
        private ObservableCollection<IntegrationPeriodViewModel> _periodMap = new ObservableCollection<IntegrationPeriodViewModel>();
        /// <summary>
        /// Segment rows filled by PopulateSegmentList; SetDimention flips their IsSelected flags
        /// when a whole dimension is selected or cleared.
        /// </summary>
        private List<IntegrationSegmentViewModel> _segments = new List<IntegrationSegmentViewModel>();
        private Model.ForecastIntegrationSettings _settings;

        public RelayCommand SelectCompanyCommand { get; private set; }

        public RelayCommand SelectBranchCommand { get; private set; }

        public RelayCommand BrowseServerCommand { get; private set; }

        public RelayCommand BrowseDatabaseCommand { get; private set; }

        public RelayCommand TestConnectionCommand { get; private set; }

        /// <summary>
        /// The command parameter is a dimension index. For example, "2" is converted to 2 and opens
        /// the segment dialog for the third dimension code.
        /// </summary>
        public RelayCommand SelectSegmentValues
        {
            get
            {
                if (_selectSegmentValues == null)
                {
                    _selectSegmentValues = new RelayCommand(
                        (param) => this.CommandWithAParameter(param)
                        );
                }
                return _selectSegmentValues;
            }
        }

        public List<IntegrationSegmentViewModel> Segments
        {
            get { return _segments; }
        }

        /// <summary>
        /// Converts the parameter with Convert.ToInt32 and looks up the dimension code at that
        /// index in the integration database. It then opens the segment-selection dialog for that
        /// code, with this view model as its parent.
        /// </summary>
        public void CommandWithAParameter(object aParameter)
        {
            var s = aParameter;
            DialogFactory.ShowDialog(new SelectIntegrationSegmentsViewModel(this, _settings.IntegrationDB.GetDimention(Convert.ToInt32(s))));
        }

        public override bool CanCancel
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// These Show* flags come from capability flags on the integration database, so the view
        /// can hide sections that the chosen database does not support.
        /// </summary>
        public bool ShowCompanySelection
        {
            get
            {
                return Forecast.IntegrationSettings.IntegrationDB.CanSelectCompany;
            }
        }

        public bool ShowSelectStartDate
        {
            get
            {
                return Forecast.IntegrationSettings.IntegrationDB.CanSelectStartDate;
            }
        }

        public bool ShowPeriodMapping
        {
            get
            {
                return Forecast.IntegrationSettings.IntegrationDB.CanMapPeriods;
            }
        }

        public bool IsSapIntegration
        {
            get 
            {
                return Forecast.SoftwareIntegrationType == Common.SoftwareIntegrationType.SapBusinessOne;
            }
        }
        public bool ShowSegmentSettings
        {
            get
            {
                return Forecast.IntegrationSettings.IntegrationDB.CanSelectSegmentSettings;
            }
        }

        public bool ShowBranchSelection
        {
            get
            {
                return Forecast.IntegrationSettings.IntegrationDB.CanSelectBranch;
            }
        }

        /// <summary>
        /// The equality check prevents a change notification when the same date is bound back.
        /// </summary>
        public DateTime ForecastStartDate
        {
            get { return Forecast.ForecastStartDate; }
            set
            {
                if (Forecast.ForecastStartDate == value) return;
                Forecast.ForecastStartDate = value;
                OnPropertyChanged(() => ForecastStartDate);
            }
        }

        /// <summary>
        /// Both captions insert the enum name of the integration type into the text.
        /// </summary>
        public string IntengrationInstanceCaption
        {
            get
            {
                return $"Select {Forecast.SoftwareIntegrationType} Database Type:";
            }
        }

        public string IntengrationDatabaseCaption
        {
            get
            {
                return $"Select {Forecast.SoftwareIntegrationType} Database:";
            }
        }


        /// <summary>
        /// Reads the stored string in _settings; SaveConnectionString changes it by writing
        /// _settings.DbConnectionString directly.
        /// </summary>
        private string ConnectionString
        {
            get
            {
                return _settings.DbConnectionString;
            }
            set
            {
            }
        }

        /// <summary>
        /// Parsed from the "Data Source" key. For example, "Data Source=SRV1;Initial
        /// Catalog=Sales;" gives "SRV1".
        /// </summary>
        public string CurrentServer
        {
            get
            {
                if (String.IsNullOrEmpty(_currentServer))
                    _currentServer = GetValue("Data Source");
                return _currentServer;
            }
            set
            {
            }
        }

        /// <summary>
        /// Parsed from "Initial Catalog", the key that GetConnectionString appends only to non-HANA
        /// strings.
        /// </summary>
        public string CurrentDatabase
        {
            get
            {
                if (String.IsNullOrEmpty(_currentDatabase))
                    _currentDatabase = GetValue("Initial Catalog");
                return _currentDatabase;
            }
            set
            {
            }
        }

        /// <summary>
        /// The HANA string built by GetLogInString has no database key, so the HANA database name
        /// is read from the separate DatabaseName setting instead.
        /// </summary>
        public string CurrentHanaDatabase
        {
            get
            {
                return _settings.DatabaseName;
            }
            set
            {
            }
        }

        /// <summary>
        /// GetValue trims and lowercases keys, so the " SERVERNODE" and " DSN" entries, which
        /// GetLogInString writes after "; ", still match.
        /// </summary>
        public string CurrentServerNode
        {
            get
            {
                if (String.IsNullOrEmpty(_currentServerNode))
                    _currentServerNode = GetValue("SERVERNODE");
                return _currentServerNode;
            }
            set
            {
            }
        }

        public string CurrentDns
        {
            get
            {
                if (String.IsNullOrEmpty(_currentDns))
                    _currentDns = GetValue("DSN");
                return _currentDns;
            }
            set
            {
            }
        }

        /// <summary>
        /// Each New* setter stores the value, raises notifications for the field and
        /// CanUpdateDatabase, and then rebuilds and stores the connection string at once. Every
        /// bound edit therefore rewrites the settings.
        /// </summary>
        public string NewServer
        {
            get { return _newServer; }
            set
            {
                _newServer = value;
                OnPropertyChanged(() => NewServer);
                OnPropertyChanged(() => CanUpdateDatabase);
                SaveConnectionString();
            }
        }

        public string NewServerNode
        {
            get { return _newServerNode; }
            set
            {
                _newServerNode = value;
                OnPropertyChanged(() => NewServerNode);
                OnPropertyChanged(() => CanUpdateDatabase);
                SaveConnectionString();
            }
        }

        public string NewDNS
        {
            get { return _newDNS; }
            set
            {
                _newDNS = value;
                OnPropertyChanged(() => NewDNS);
                OnPropertyChanged(() => CanUpdateDatabase);
                SaveConnectionString();
            }
        }

        public string NewDatabase
        {
            get { return _newDatabase; }
            set
            {
                _newDatabase = value;
                OnPropertyChanged(() => NewDatabase);
                OnPropertyChanged(() => CanUpdateDatabase);
                SaveConnectionString();
            }
        }

        public string NewHanaDatabase
        {
            get { return _newHanaDatabase; }
            set
            {
                _newHanaDatabase = value;
                OnPropertyChanged(() => NewHanaDatabase);
                OnPropertyChanged(() => CanUpdateDatabase);
                SaveConnectionString();
            }
        }

        /// <summary>
        /// Enumerates SQL Server data sources again on every read. On failure it shows the error
        /// and returns null to the binding.
        /// </summary>
        public IEnumerable<Object> AvailableServersVM
        {
            get
            {
                try
                {
                    return DataAccessLayer.SqlServerInfo.GetDataSources();
                }
                catch (Exception ex)
                {
                    Common.Utilities.ShowException(ex, "Error", false);
                }
                return null;
            }
        }

        /// <summary>
        /// A server name is required. With SQL authentication a non-empty log-in is also required;
        /// with integrated security the log-in is ignored.
        /// </summary>
        public bool CanSelectDB
        {
            get
            {
                return !String.IsNullOrEmpty(NewServer) && (!SqlAuth || (LogIn != null && LogIn != ""));
            }
        }

        /// <summary>
        /// If "User ID" is absent, _login stays null and the getter looks it up again on the next
        /// read. The setter rebuilds the string before notifying.
        /// </summary>
        public string LogIn
        {
            get
            {
                if (_login == null)
                {
                    _login = GetValue("User ID");
                }
                return _login;
            }
            set
            {
                _login = value;
                SaveConnectionString();
                OnPropertyChanged(() => CanUpdateDatabase);
            }
        }

        public string Password
        {
            get
            {
                if (_password == null)
                {
                    _password = GetValue("Password");
                }
                return _password;
            }
            set
            {
                _password = value;
                SaveConnectionString();
            }
        }

        /// <summary>
        /// The getter derives its value from the string: true when a string exists and it lacks
        /// "Integrated Security=SSPI", so a HANA string reads as true. The setter saves first so
        /// that the rebuilt string gains or loses the SSPI part before listeners re-read the value.
        /// </summary>
        public bool SqlAuth
        {
            get
            {
                return (ConnectionString != null && !ConnectionString.Contains("Integrated Security=SSPI"));
            }
            set
            {
                _sqlAuth = value;
                SaveConnectionString();
                OnPropertyChanged(() => SqlAuth);
                OnPropertyChanged(() => CanUpdateDatabase);
            }
        }

        public bool IsSQLDatabase
        {
            get
            {
                return !HanaDatabase;
            }
        }

        /// <summary>
        /// For SAP integrations the value comes from IntegrationDB.IsHanaDatabase on each read; for
        /// any other integration type it is false. The setter writes through to IntegrationDB only
        /// for SAP and also notifies IsSQLDatabase, its inverse.
        /// </summary>
        public bool HanaDatabase
        {
            get
            {
                if (Forecast.SoftwareIntegrationType == Common.SoftwareIntegrationType.SapBusinessOne)
                {
                    _HanaDatabase = _settings.IntegrationDB.IsHanaDatabase;
                }
                else
                {
                    _HanaDatabase = false;
                }
                return _HanaDatabase;
            }
            set
            {
                _HanaDatabase = value;
                if (Forecast.SoftwareIntegrationType == Common.SoftwareIntegrationType.SapBusinessOne)
                {
                    _settings.IntegrationDB.IsHanaDatabase = value;
                }
                OnPropertyChanged(() => HanaDatabase);
                OnPropertyChanged(() => IsSQLDatabase);
            }
        }


        /// <summary>
        /// Requires a non-empty NewDatabase. When SqlAuth is true, a non-empty log-in is also
        /// required.
        /// </summary>
        public bool CanUpdateDatabase
        {
            get
            {
                return NewDatabase != null && NewDatabase != "" && (!SqlAuth || (LogIn != null && LogIn != ""));
            }
        }

        public int? ForecastNodeId
        {
            get
            {
                return Forecast.NodeId;
            }
        }

        /// <summary>
        /// Builds the map lazily on first read. If the saved map yields no entries, BuildPeriodMap
        /// runs again on every read.
        /// </summary>
        public ObservableCollection<IntegrationPeriodViewModel> PeriodMapCollection
        {
            get
            {
                if (_periodMap.Count == 0)
                {
                    BuildPeriodMap();
                }
                return _periodMap;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns the same _periodMap collection that PeriodMapCollection returns.
        /// </summary>
        public ObservableCollection<IntegrationPeriodViewModel> SegmentMapCollection
        {
            get
            {
                if (_periodMap.Count == 0)
                {
                    BuildPeriodMap();
                }
                return _periodMap;
            }
            set
            {
            }
        }

        /// <summary>
        /// Used as the can-execute test for both the company and the branch commands.
        /// </summary>
        public bool CanSelectCompany
        {
            get
            {
                return Forecast != null && SelectedPath != "";
            }
        }

        /// <summary>
        /// Filled lazily by the AvailableCompaniesVMs getter, and refilled by PopulateCompanyList,
        /// which keeps this same instance.
        /// </summary>
        ObservableCollection<ObjectViewModel<string>> _availableCompaniesVMs = new ObservableCollection<ObjectViewModel<string>>();

        public ObservableCollection<ObjectViewModel<string>> AvailableCompaniesVMs
        {
            get
            {
                if (_availableCompaniesVMs.Count == 0 && ShowCompanySelection)
                {
                    PopulateCompanyList();
                }
                return _availableCompaniesVMs;
            }
            set { }
        }

        /// <summary>
        /// The company name is stored in DataFileLocation, the same setting SelectedBranchVM uses
        /// for a branch ID. Each read wraps the value in a new ObjectViewModel.
        /// </summary>
        public ObjectViewModel<string> SelectedCompanyVM
        {
            get
            {
                return new ObjectViewModel<string>(_settings.DataFileLocation);
            }
            set
            {
                if (value.ModelObject.ToString() == _settings.DataFileLocation) return;
                _settings.DataFileLocation = value.ModelObject.ToString();
                OnPropertyChanged(() => SelectedCompanyVM);
            }
        }

        /// <summary>
        /// PopulateBranchList replaces this field with a new collection, so views only see the new
        /// instance through the AvailableBranchesVMs notification.
        /// </summary>
        ObservableCollection<ObjectViewModel<string>> _availableBranchesVMs = new ObservableCollection<ObjectViewModel<string>>();

        public ObservableCollection<ObjectViewModel<string>> AvailableBranchesVMs
        {
            get
            {
                if (_availableBranchesVMs.Count == 0 && ShowBranchSelection)
                {
                    PopulateBranchList();
                }
                return _availableBranchesVMs;
            }
            set { }
        }
        /// <summary>
        /// The getter maps the stored branch ID to its name. The setter maps the chosen name back
        /// to an ID and stores it in DataFileLocation. A null value is ignored, and a null model
        /// object leads to a null ID.
        /// </summary>
        public ObjectViewModel<string> SelectedBranchVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<string>, string>(GetBranchNameFromSap(_settings.DataFileLocation));
            }
            set
            {
                String branchId = null;
                if (value == null) return;
                if (value.ModelObject != null) branchId = GetBranchIDFromSap(value.ModelObject.ToString());
                //set branch
                if (branchId == _settings.DataFileLocation) return;
                _settings.DataFileLocation = branchId;
                OnPropertyChanged(() => SelectedBranchVM);
            }
        }


        /// <summary>
        /// Scans the branch view row by row and returns the BPLId of the first row whose BPLFrName
        /// equals the given name. It returns null when there is no view, the view has no rows, or
        /// no row matches.
        /// </summary>
        private string GetBranchIDFromSap(String selectedBranch)
        {

            var view = _settings.IntegrationDB.GetBranchView();
            String selectedBranchId = null;
            if(view != null && view.Table.Rows.Count > 0)
            {
                foreach (DataRow row in view.Table.Rows)
                {
                    if (row["BPLFrName"].ToString() == selectedBranch)
                    {
                        selectedBranchId = row["BPLId"].ToString();
                        break;
                    }
                }
            }
            return selectedBranchId;
        }

        /// <summary>
        /// The reverse lookup of GetBranchIDFromSap: returns the BPLFrName of the first row whose
        /// BPLId text equals the ID, or null.
        /// </summary>
        private string GetBranchNameFromSap(String selectedBranchId)
        {

            var view = _settings.IntegrationDB.GetBranchView();
            String selectedBranch = null;
            if (view != null && view.Table.Rows.Count > 0)
            {
                foreach (DataRow row in view.Table.Rows)
                {
                    if (row["BPLId"].ToString() == selectedBranchId)
                    {
                        selectedBranch = row["BPLFrName"].ToString();
                        break;
                    }
                }
            }
            return selectedBranch;
        }

        /// <summary>
        /// Each read creates a new child view model with this instance as its parent.
        /// </summary>
        public SelectIntegrationDatabaseViewModel SelectIntegrationDatabaseVM
        {
            get
            {
                return new SelectIntegrationDatabaseViewModel(this);
            }
        }

        /// <summary>
        /// This property and the next three pass straight through to Forecast.IntegrationSettings.
        /// Each one skips the write and the notification when the value is unchanged.
        /// </summary>
        public String AccDataPath
        {
            get
            {
                return Forecast.IntegrationSettings.DbConnectionString;
            }
            set
            {
                if (Forecast.IntegrationSettings.DbConnectionString == value) return;
                Forecast.IntegrationSettings.DbConnectionString = value;
                OnPropertyChanged(() => AccDataPath);
            }
        }

        public string SelectedPath
        {
            get
            {
                return Forecast.IntegrationSettings.DataFileLocation;
            }
            set
            {
                if (Forecast.IntegrationSettings.DataFileLocation == value) return;
                Forecast.IntegrationSettings.DataFileLocation = value;
                OnPropertyChanged(() => SelectedPath);
            }
        }

        public string UserName
        {
            get
            {
                return Forecast.IntegrationSettings.Username;
            }
            set
            {
                if (Forecast.IntegrationSettings.Username == value) return;
                Forecast.IntegrationSettings.Username = value;
                OnPropertyChanged(() => UserName);
            }
        }
        public string UserPassword
        {
            get
            {
                return Forecast.IntegrationSettings.Password;
            }
            set
            {
                if (Forecast.IntegrationSettings.Password == value) return;
                Forecast.IntegrationSettings.Password = value;
                OnPropertyChanged(() => UserPassword);
            }
        }

        public override string EnglishName
        {
            get
            {
                return $"{Forecast.SoftwareIntegrationType} Integration Setttings";
            }
        }

        /// <summary>
        /// SelectAllDimension1 to SelectAllDimension5 map to dimension indexes 0 to 4 of the
        /// integration database's dimension list.
        /// </summary>
        public bool SelectAllDimension1
        {
            get { return GetDimention(0); }
            set
            {
                SetDimention(0, value);
                OnPropertyChanged(() => SelectAllDimension1);
            }
        }

        public bool SelectAllDimension2
        {
            get { return GetDimention(1); }
            set
            {
                SetDimention(1, value);
                OnPropertyChanged(() => SelectAllDimension2);
            }
        }

        public bool SelectAllDimension3
        {
            get { return GetDimention(2); }
            set
            {
                SetDimention(2, value);
                OnPropertyChanged(() => SelectAllDimension3);
            }
        }

        public bool SelectAllDimension4
        {
            get { return GetDimention(3); }
            set
            {
                SetDimention(3, value);
                OnPropertyChanged(() => SelectAllDimension4);
            }
        }

        public bool SelectAllDimension5
        {
            get { return GetDimention(4); }
            set
            {
                SetDimention(4, value);
                OnPropertyChanged(() => SelectAllDimension5);
            }
        }

        /// <summary>
        /// The DimensionNAsFolder properties write through to the settings and notify without
        /// checking whether the value changed.
        /// </summary>
        public bool Dimension1AsFolder
        {
            get { return _settings.Dimension1AsFolder; }
            set
            {
                _settings.Dimension1AsFolder = value;
                OnPropertyChanged(() => Dimension1AsFolder);
            }
        }

        public bool Dimension2AsFolder
        {
            get { return _settings.Dimension2AsFolder; }
            set
            {
                _settings.Dimension2AsFolder = value;
                OnPropertyChanged(() => Dimension2AsFolder);
            }
        }

        public bool Dimension3AsFolder
        {
            get { return _settings.Dimension3AsFolder; }
            set
            {
                _settings.Dimension3AsFolder = value;
                OnPropertyChanged(() => Dimension3AsFolder);
            }
        }

        public bool Dimension4AsFolder
        {
            get { return _settings.Dimension4AsFolder; }
            set
            {
                _settings.Dimension4AsFolder = value;
                OnPropertyChanged(() => Dimension4AsFolder);
            }
        }

        public bool Dimension5AsFolder
        {
            get { return _settings.Dimension5AsFolder; }
            set
            {
                _settings.Dimension5AsFolder = value;
                OnPropertyChanged(() => Dimension5AsFolder);
            }
        }

        /// <summary>
        /// Set to true after a successful TestConnection; nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool _isImportAllowed = false;
        public bool IsImportAllowed
        {
            get
            {
                return _isImportAllowed;
            }
        }

        /// <summary>
        /// Looks for "," plus the dimension code in SelectedDimensions. For example, ",D1,D3" with
        /// code "D3" gives true. It returns false when either the list or the code is empty.
        /// </summary>
        private bool GetDimention(int index)
        {
            if (String.IsNullOrEmpty(_settings.SelectedDimensions) || String.IsNullOrEmpty(_settings.IntegrationDB.GetDimention(index)))
                return false;
            return _settings.SelectedDimensions.Contains("," + _settings.IntegrationDB.GetDimention(index));
        }

        /// <summary>
        /// Expects SelectedDimensions to be non-null. If the dimension is already in the requested
        /// state, nothing is done. Adding appends ",code", so ",D1" plus D2 becomes ",D1,D2", and
        /// marks every segment with that trimmed code as selected. Removing deletes each ",code"
        /// occurrence and clears those segments.
        /// </summary>
        private void SetDimention(int index, bool value)
        {
            string dimension = _settings.IntegrationDB.GetDimention(index);
            if (value == _settings.SelectedDimensions.Contains("," + dimension))
                return;
            
            if (value)
            {
                _settings.SelectedDimensions = _settings.SelectedDimensions + "," + dimension;
                foreach(var segment in _segments)
                {
                    if(segment.ModelObject.DimentionCode.Trim() == dimension.Trim())
                    {
                        segment.ModelObject.IsSelected = true;
                    }
                }
            }
            else
            {
                _settings.SelectedDimensions = _settings.SelectedDimensions.Replace("," + dimension, "");
                foreach(var segment in _segments)
                {
                    if (segment.ModelObject.DimentionCode.Trim() == dimension.Trim())
                    {
                        segment.ModelObject.IsSelected = false;
                    }
                }
            }
        }

        /// <summary>
        /// The command lambdas run only later, so it does not matter that they are created before
        /// _settings is assigned. _settings must be assigned before SqlAuth and HanaDatabase are
        /// read, because both depend on it.
        /// </summary>
        public SapBusinessOneIntegrationViewModel(Model.ForecastIntegrationSettings settings)
            : base(settings)
        {
            SelectCompanyCommand = new RelayCommand((param) => PopulateCompanyList(), (param) => { return CanSelectCompany; });
            SelectBranchCommand = new RelayCommand((param) => PopulateBranchList(), (param) => { return CanSelectCompany; });
            BrowseServerCommand = new RelayCommand((param) => BrowseServer());
            BrowseDatabaseCommand = new RelayCommand((param) => BrowseDatabase());
            TestConnectionCommand = new RelayCommand((param) => TestConnection());
            
            _settings = settings;
            _sqlAuth = SqlAuth;

            // A "DSN=" key marks an existing HANA string. On SAP integrations this assignment also
            // writes IsHanaDatabase on the integration database.
            HanaDatabase = _settings.DbConnectionString == null ? false : _settings.DbConnectionString.Contains("DSN=");

            // Registration lets the mediator deliver IntegrationSegmentSelectionChanged messages
            // to ChildSegmentSelectinChanged.
            Mediator.Register(this);
        }

        /// <summary>
        /// Builds the string first if none is stored, and for HANA passes the separate database
        /// name along. If the test succeeds, it refreshes every list that depends on the
        /// connection, enables import and confirms. If it fails, it shows the text the test
        /// returned through the ref message.
        /// </summary>
        private void TestConnection()
        {
            String message = "";
            if (String.IsNullOrEmpty(ConnectionString))
            {
                SaveConnectionString();
            }

            if(HanaDatabase)
            {
                _settings.IntegrationDB.DatabaseName = CurrentHanaDatabase;
            }

            _settings.IntegrationDB.ConnectionString = ConnectionString;

            if (_settings.IntegrationDB.TestConnection(ref message))
            {
                if (ShowCompanySelection)
                {
                    PopulateCompanyList();
                }

                if (ShowBranchSelection)
                {
                    // Branches are reloaded here only when SelectedBranchVM returns null.
                    if (SelectedBranchVM == null)
                        PopulateBranchList();
                }

                if (ShowSegmentSettings)
                {
                    PopulateSegmentList();
                }

                // The period map is rebuilt on every successful test, so the period choices come
                // from the database just tested.
                BuildPeriodMap();

                _isImportAllowed = true;
                OnPropertyChanged(() => IsImportAllowed);

                OnPropertyChanged(() => AvailableBranchesVMs);
                OnPropertyChanged(() => SelectedBranchVM);
                DialogFactory.ShowMessageBoxOk("Connection OK", "Integration Database");
            }
            else
            {
                DialogFactory.ShowMessageBoxOk("Connection could not be established.\r\nPlease contact support.\r\n" + message, "Integration Database");
            }
        }

        /// <summary>
        /// Clears and refills the same collection instance. The extra notification is raised only
        /// when at least one company was returned.
        /// </summary>
        private void PopulateCompanyList()
        {
            _availableCompaniesVMs.Clear();
            var companiesList = _settings.IntegrationDB.GetCompanyList();
            foreach (var name in companiesList)
            {
                _availableCompaniesVMs.Add(new ObjectViewModel<string>(name));
            }
            if (_availableCompaniesVMs.Count > 0)
            {
                OnPropertyChanged(() => AvailableCompaniesVMs);
            }
        }

        /// <summary>
        /// Segments are re-read from the database and linked to these settings. IsSelected is taken
        /// from the per-dimension lists only when SelectedDimensions is non-empty; otherwise each
        /// segment keeps the value it came with.
        /// </summary>
        private void PopulateSegmentList()
        {
            _segments.Clear();

            var db = _settings.IntegrationDB;

            foreach (Model.IntegrationSegment segment in db.GetSegments())
            {
                segment.Settings = _settings;
                bool selected = IsSegmentSelected(db, segment);
                if (!String.IsNullOrEmpty(_settings.SelectedDimensions))
                {
                    if (selected)
                    {
                        segment.IsSelected = true;
                    }
                    else
                    {
                        segment.IsSelected = false;
                    }
                }

                // The display name joins the trimmed code and description, so "100 " and " Sales"
                // become "100-Sales".
                IntegrationSegmentViewModel isvm = new IntegrationSegmentViewModel(segment) { Name = segment.SegmentCode.Trim() + "-" + segment.SegmentDescription.Trim() };
                _segments.Add(isvm);
            }
        }

        /// <summary>
        /// The position of the segment's dimension code in the database's dimension list picks one
        /// of five selected-segment settings. Position -1 or anything past 4 gives false.
        /// </summary>
        private bool IsSegmentSelected(Model.IIntegrationDatabase db, Model.IntegrationSegment segment)
        {
            bool selected = false;
            switch (db.Dimensions.IndexOf(segment.DimentionCode))
            {
                case 0:
                    selected = _settings.Dimension1SelectedSegments.Contains(segment.SegmentCode); break;
                case 1:
                    selected = _settings.Dimension2SelectedSegments.Contains(segment.SegmentCode); break;
                case 2:
                    selected = _settings.Dimension3SelectedSegments.Contains(segment.SegmentCode); break;
                case 3:
                    selected = _settings.Dimension4SelectedSegments.Contains(segment.SegmentCode); break;
                case 4:
                    selected = _settings.Dimension5SelectedSegments.Contains(segment.SegmentCode); break;
            }
            return selected;
        }

        /// <summary>
        /// Runs when a child dialog changes a segment. It fetches the segments again from the
        /// integration database, checks whether every segment of that dimension is selected, and
        /// adds or removes ",code" in SelectedDimensions. A dimension with no segments counts as
        /// fully selected.
        /// </summary>
        [MediatorMessageSink("IntegrationSegmentSelectionChanged", ParameterType = typeof(string))]
        public void ChildSegmentSelectinChanged(String dimensionCode)
        {
            var allSelected = true;
            foreach (Model.IntegrationSegment segment in _settings.IntegrationDB.GetSegments())
            {
                if (segment.DimentionCode == dimensionCode)
                {
                    segment.Settings = _settings;
                    if (segment.IsSelected == false) allSelected = false;
                }
            }
            if (allSelected && !_settings.SelectedDimensions.Contains(dimensionCode))
                _settings.SelectedDimensions = _settings.SelectedDimensions + "," + dimensionCode;
            else if (!allSelected)
                _settings.SelectedDimensions = _settings.SelectedDimensions.Replace("," + dimensionCode, "");

            // The dimension's index is not known here, so all five select-all flags are refreshed.
            OnPropertyChanged(() => SelectAllDimension1);
            OnPropertyChanged(() => SelectAllDimension2);
            OnPropertyChanged(() => SelectAllDimension3);
            OnPropertyChanged(() => SelectAllDimension4);
            OnPropertyChanged(() => SelectAllDimension5);
        }


        /// <summary>
        /// If the view is null, the cleared old collection stays in place; otherwise it is replaced
        /// by a factory-built collection of branch names.
        /// </summary>
        private void PopulateBranchList()
        {
            _availableBranchesVMs.Clear();
            var view = _settings.IntegrationDB.GetBranchView();
            if (view != null)
            {
                _availableBranchesVMs = ViewModelFactory.GetViewModels<ObjectViewModel<string>, String>(GetBranches(view));
            }
            if (_availableBranchesVMs.Count > 0)
            {
                OnPropertyChanged(() => AvailableBranchesVMs);
            }
        }

        /// <summary>
        /// Yields the text of column 1 of each row lazily, one branch name per row.
        /// </summary>
        private IEnumerable<String> GetBranches(System.Data.DataView dataView)
        {
            foreach (DataRow row in dataView.Table.Rows)
                yield return row[1].ToString();
        }

        /// <summary>
        /// Loads the database's periods into one shared list and parses DataFieldMap as
        /// "column:period" pairs. For example, "0:3,1:4," gives the mappings (column 0, period 3)
        /// and (column 1, period 4); the empty entry after the trailing comma fails the Length &gt;
        /// 1 check and is skipped.
        /// </summary>
        private void BuildPeriodMap()
        {
            _periodMap.Clear();

            ObservableCollection<StringViewModel> availablePeriods = new ObservableCollection<StringViewModel>();

            var integrationPeriods = _settings.IntegrationDB.GetIntegrationPeriods();

            foreach (String integrationPeriod in integrationPeriods)
            {
                availablePeriods.Add(new StringViewModel(integrationPeriod, true));
            }

            var savedMaps = Forecast.IntegrationSettings.DataFieldMap.Split(',');

            foreach (var map in savedMaps)
            {
                var fieldMap = map.Split(':');

                if (fieldMap.Length > 1)
                {
                    // The period number is passed first and the column number fourth, and every
                    // row shares the same availablePeriods list and _periodMap collection.
                    _periodMap.Add(new IntegrationPeriodViewModel(Convert.ToInt32(fieldMap[1]), this, availablePeriods, Convert.ToInt32(fieldMap[0]), _periodMap));
                }
            }
        }

        /// <summary>
        /// Column numbers are rewritten from each row's position in the list, not from the parsed
        /// values, and a trailing comma is kept. For example, rows selecting periods 5, 6 and 7
        /// give "0:5,1:6,2:7,", which BuildPeriodMap can read back.
        /// </summary>
        public void SaveDataFieldMap()
        {
            String dataFieldMap = "";
            Int32 colNo = 0;
            foreach (var map in _periodMap)
            {
                dataFieldMap += colNo.ToString() + ":" + map.SelectedPeriod.ToString() + ",";
                colNo++;
            }
            Forecast.IntegrationSettings.DataFieldMap = dataFieldMap;
        }



        /// <summary>
        /// Non-HANA strings have the catalog appended. For example, ("SRV", null, "Sales") with
        /// integrated security gives "Data Source=SRV;Persist Security Info=True;Integrated
        /// Security=SSPI;Initial Catalog=Sales;".
        /// </summary>
        public static String GetConnectionString(String server, String DNS, String database, Boolean sqlAuth = false, String user = "", String password = "", Boolean IsHanaDatabase = false)
        {
            if (!IsHanaDatabase)
            {
                return GetLogInString(server, DNS, sqlAuth, user, password, IsHanaDatabase) + "Initial Catalog=" + database + ";";
            }
            else
            {
                return GetLogInString(server, DNS, sqlAuth, user, password, IsHanaDatabase, database);
            }
        }

        /// <summary>
        /// Builds a SQL Server string using either User ID and Password or integrated SSPI, or
        /// builds a HDBODBC string with DSN, SERVERNODE, UID and PWD. The DNS value is used only
        /// for HANA, and the server value fills SERVERNODE.
        /// </summary>
        public static String GetLogInString(String server, String DNS, Boolean sqlAuth = false, String user = "", String password = "", Boolean IsHanaDatabase = false, String datatBase = "")
        {
            if (!IsHanaDatabase)
            {
                if (sqlAuth)
                {
                    return "Data Source=" + server + ";" +
                    "User ID=" + user + ";" +
                    "Password=" + password + ";";
                }
                else
                {
                    return "Data Source=" + server + ";" +
                    "Persist Security Info=True;" +
                    "Integrated Security=SSPI;";
                }
            }
            else
            {
                return "Driver={HDBODBC};" + "DSN=" + DNS + "; " + "SERVERNODE=" + server + "; " + "UID=" + user + "; " + "PWD=" + password + ";";
            }
        }

        /// <summary>
        /// The server picker receives this view model as its parent.
        /// </summary>
        private void BrowseServer()
        {
            DialogFactory.ShowDialog(new SelectSqlServerViewModel(this));
        }

        /// <summary>
        /// A blank NewServer is seeded from CurrentServer. Going through the setter also rebuilds
        /// the connection string before the database picker opens.
        /// </summary>
        private void BrowseDatabase()
        {
            if (NewServer == null || NewServer.Trim() == "")
            {
                NewServer = CurrentServer;
            }
            DialogFactory.ShowDialog(new SelectDatabaseViewModel(this));
        }

        /// <summary>
        /// Splits the string into entries and each entry into key and value, matching keys
        /// case-insensitively after trimming. For example, key "initial catalog" finds "Initial
        /// Catalog=Sales" and returns "Sales". It returns null when there is no string, the key is
        /// null or nothing matches.
        /// </summary>
        private string GetValue(String key)
        {
            if (ConnectionString != null && key != null)
            {
                var attributes = ConnectionString.Split(';');
                foreach (var attribute in attributes)
                {
                    var kvp = attribute.Split('=');
                    if (kvp[0].ToLower().Trim() == key.ToLower().Trim())
                    {
                        return kvp[1];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds and stores the whole connection string from the "new" fields on every edit; a
        /// field not yet edited is taken from the current string (HANA keeps its log-in as UID and
        /// PWD). HANA uses the server node as the server and also records the database name
        /// separately.
        /// </summary>
        private void SaveConnectionString()
        {
            if (HanaDatabase)
            {
                // For a HANA string, LogIn and Password find no "User ID" or "Password" key and
                // return null, so the ?? falls back to the UID and PWD values in the string.
                _settings.DbConnectionString = GetConnectionString(_newServerNode ?? CurrentServerNode, _newDNS ?? CurrentDns, _newHanaDatabase ?? CurrentHanaDatabase, _sqlAuth, LogIn ?? GetValue("UID"), Password ?? GetValue("PWD"), HanaDatabase);
                _settings.DatabaseName = _newHanaDatabase ?? CurrentHanaDatabase;
            }
            else
            {
                // The DSN is passed without a fallback because non-HANA strings do not use it.
                _settings.DbConnectionString = GetConnectionString(_newServer ?? CurrentServer, _newDNS, _newDatabase ?? CurrentDatabase, _sqlAuth, LogIn, Password, HanaDatabase);
            }
        }

        /// <summary>
        /// Edits are written into the settings by the setters as they happen, so closing adds no
        /// further step.
        /// </summary>
        protected override void OnClosingOk()
        {
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }

        protected override void OnDispose()
        {
            base.OnDispose();
        }
    }
}
