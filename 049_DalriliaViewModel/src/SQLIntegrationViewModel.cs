using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

using MediatorLib;

using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class SQLIntegrationViewModel : DialogViewModel,  IIntegrationSettings, 
             IParentSelectDatabase
    {
        #region Private Fields

        public RelayCommand _selectSegmentValues;

        private string _currentServer;
        private string _currentDatabase;
        private string _newServer;
        private string _newDatabase;

        private ObservableCollection<StringViewModel> _glCodeSegements;

        private ObservableCollection<ComboViewModel> _glCodeSegementsFilter;


        private string _login;
        private string _password;

        private bool _sqlAuth;
        private bool _isImportAllowed;

        private ForecastIntegrationSettings _settings;

        #endregion

        /// <summary>
        /// Integration Settings setup and handling.
        /// 
        /// This class is used generally across various Integrations
        /// to manage the Setup process for each individual integration.
        /// </summary>
        public SQLIntegrationViewModel( ForecastIntegrationSettings settings) : base( settings )
        {

            // Command to pull up a list of available companies in the given integration database
            SelectCompanyCommand = new RelayCommand(
                param => this.PopulateCompanyList(),
                param => this.CanSelectCompany );

            // Command to pull up a list of available branches in the given integration database
            SelectBranchCommand = new RelayCommand(
                param => this.PopulateBranchList(),
                param => this.CanSelectCompany );

            // Command to select a MS SQL Server in the network
            BrowseServerCommand = new RelayCommand( param => this.BrowseServer() );

            // Command to select a database on the selected server
            BrowseDatabaseCommand = new RelayCommand( param => this.BrowseDatabase() );

            // Command to test connection to the integration database
            TestConnectionCommand = new RelayCommand( param => this.TestConnection() );


            _settings = settings;

            _sqlAuth = SqlAuth;

            // The combo sources are built before the settings are read through the Selected
            // properties, since their getters search these lists.
            PopulateGLCodeSegments();

            PopulateSegmentsFilter();

            // Registration is needed for ChildSegmentSelectinChanged to receive messages from the
            // segment dialogs.
            Mediator.Register( this );
        }

        public RelayCommand SelectCompanyCommand { get; private set; }
        public RelayCommand SelectBranchCommand { get; private set; }
        public RelayCommand BrowseServerCommand { get; private set; }
        public RelayCommand BrowseDatabaseCommand { get; private set; }
        public RelayCommand TestConnectionCommand { get; private set; }

        /// <summary>
        /// Opens the Select Integration Segment dialog when clicked on sage 200
        /// </summary>
        public RelayCommand SelectSegmentValues
        {
            get
            {
                if (_selectSegmentValues == null)
                {
                    _selectSegmentValues = new RelayCommand( param => this.CommandWithAParameter( param ) );
                }
                return _selectSegmentValues;
            }
        }

        public List<IntegrationSegmentViewModel> Segments
        {
            get { return _segments; }
        }

        /// <summary>
        /// Open the Dialog window where the user can select the department/Cost center value.
        /// </summary>
        /// <param name="aParameter">Index of the dimension to select values for.</param>
        public void CommandWithAParameter( object aParameter )
        {
            // The parameter is converted to an int and used as an index into the integration
            // database's dimensions. A non-numeric parameter throws in Convert.ToInt32.
            DialogFactory.ShowDialog(new SelectIntegrationSegmentsViewModel(this, _settings.IntegrationDB.GetDimention(Convert.ToInt32(aParameter))));
        }      

        public override bool CanCancel
        {
            get { return true; }
        }

        /// <summary>
        /// This property is called on the XAML File to find whether the given 
        /// integration has the options to select Company.
        /// </summary>
        public bool ShowCompanySelection
        {
            get { return Forecast.IntegrationSettings.IntegrationDB.CanSelectCompany; }
        }

        /// <summary>
        /// This property is called on the XAML File to find whether the given 
        /// integration has the options to select Start Data, that is number of Periods
        /// to be worked with on current import batch.
        /// </summary>
        public bool ShowSelectStartDate
        {
            get { return Forecast.IntegrationSettings.IntegrationDB.CanSelectStartDate; }
        }

        /// <summary>
        /// This property is called on the XAML File to find whether the given 
        /// integration has the options to select Periods to be mapped.
        /// </summary>
        public bool ShowPeriodMapping
        {
            get { return Forecast.IntegrationSettings.IntegrationDB.CanMapPeriods; }
        }

        /// <summary>
        /// This property is called on the XAML File to find whether the given 
        /// integration has the options to select segment settings.
        /// </summary>
        public bool ShowSegmentSettings
        {
            get { return Forecast.IntegrationSettings.IntegrationDB.CanSelectSegmentSettings; }
        }

        /// <summary>
        /// Shows the GL Segment only if it is renraraGX since it does not work on others
        /// </summary>
        public bool ShowGLSegment
        {
            get { return Forecast.SoftwareIntegrationType == SoftwareIntegrationType.renraraGX; }
        }

        /// <summary>
        /// This property is called on the XAML File to find whether the given 
        /// integration has the options to select Branches.
        /// </summary>
        public bool ShowBranchSelection
        {
            get { return Forecast.IntegrationSettings.IntegrationDB.CanSelectBranch; }
        }

        /// <summary>
        /// Only Sage 200 uses this.
        /// </summary>
        public bool isSage200Mapping
        {
            get { return Forecast.SoftwareIntegrationType == SoftwareIntegrationType.SAGE200; }
        }

        /// <summary>
        /// Segment only will be used when using this intergration type.
        /// </summary>
        public bool isSage200SegementUsing
        {
            // Departments and cost centres are loaded only for Sage 200 with segments switched on.
            get { return isSage200Mapping && UseSegments; }
        }

        /// <summary>
        /// Start date of the forecast
        /// </summary>
        public DateTime ForecastStartDate
        {
            get { return Forecast.ForecastStartDate; }
            set
            {
                // Check if this the new value its equal to the current value
                if (Forecast.ForecastStartDate == value)
                {
                    return;
                }


                Forecast.ForecastStartDate = value;
                OnPropertyChanged( () => this.ForecastStartDate );

            }
        }

        /// <summary>
        /// Display the Integration Database Caption
        /// </summary>
        public string IntengrationDatabaseCaption
        {
            get
            {
                // Returns the caption naming the integration type.
                return "Select " + Forecast.SoftwareIntegrationType.ToString() + " Database:";
            }
        }

        private string ConnectionString
        {
            // Reads and writes go to the settings' connection string, not to IntegrationDB, until
            // TestConnection copies it across.
            get { return _settings.DbConnectionString; }
            set
            {
            }
        }

        public string CurrentServer
        {
            get
            {
                // Avoid loading again
                if (string.IsNullOrEmpty(_currentServer))
                {
                    _currentServer = GetValue("Data Source");
                }

                return _currentServer;
            }
            set
            {
            }
        }

        public string CurrentDatabase
        {
            get
            {
                if (string.IsNullOrEmpty(_currentDatabase))
                {
                    _currentDatabase = GetValue("Initial Catalog");
                }

                return _currentDatabase;
            }
            set
            {
            }
        }

        public string NewServer
        {
            get { return _newServer; }
            set
            {
                _newServer = value;
                OnPropertyChanged(() => this.NewServer);
                OnPropertyChanged(() => this.CanUpdateDatabase);
                // SaveConnectionString runs after the change notifications, so bound controls see
                // the new server before DbConnectionString is rewritten.
                SaveConnectionString();
            }
        }

        public string NewDatabase
        {
            get { return _newDatabase; }
            set
            {
                _newDatabase = value;
                OnPropertyChanged(() => this.NewDatabase);
                OnPropertyChanged(() => this.CanUpdateDatabase);
                SaveConnectionString();
            }
        }

        public ObservableCollection<StringViewModel> GLCodeSegments
        {
            get { return _glCodeSegements; }
            set { _glCodeSegements = value; }
        }


        public ObservableCollection<ComboViewModel> GLCodeSegmentsFilter
        {
            get { return _glCodeSegementsFilter; }
            set { _glCodeSegementsFilter = value; }
        }


        /// <summary>
        /// create range of dimesntions for filter to select which set of segements
        /// to work with in a given integration that has segements used for
        /// GL codes and Dimesntions
        /// </summary>

        public void PopulateSegmentsFilter()
        {
            ObservableCollection<ComboViewModel> segmentsFilter = new ObservableCollection<ComboViewModel>();

            // The first entry is a blank choice, meaning no filter. Dimensions are numbered 1 to 5
            // here, while the SelectAll properties use indexes 0 to 4.
            segmentsFilter.Add( new ComboViewModel() );
            segmentsFilter.Add( new ComboViewModel( "Dimension 1", 1, true ) );
            segmentsFilter.Add( new ComboViewModel( "Dimension 2", 2, true ) );
            segmentsFilter.Add( new ComboViewModel( "Dimension 3", 3, true ) );
            segmentsFilter.Add( new ComboViewModel( "Dimension 4", 4, true ) );
            segmentsFilter.Add( new ComboViewModel( "Dimension 5", 5, true ) );

            // bind the combo
            GLCodeSegmentsFilter = segmentsFilter;

            OnPropertyChanged(() => this.GLCodeSegmentsFilter);
        }


        /// <summary>
        /// create a list of source segments to work with and bind the list to the
        /// combo boxes on the UI
        /// </summary>
        public void PopulateGLCodeSegments()
        {
            ObservableCollection<StringViewModel> tempGLSegments = new ObservableCollection<StringViewModel>();

            // add the common choices to the list
            tempGLSegments.Add( new StringViewModel( "", true ) );
            tempGLSegments.Add( new StringViewModel( "Account Code", true ) );
            tempGLSegments.Add( new StringViewModel( "Dimension 1", true ) );
            tempGLSegments.Add( new StringViewModel( "Dimension 2", true ) );
            tempGLSegments.Add( new StringViewModel( "Dimension 3", true ) );
            tempGLSegments.Add( new StringViewModel( "Dimension 4", true ) );
            tempGLSegments.Add( new StringViewModel( "Dimension 5", true ) );

            // bind the combo
            GLCodeSegments = tempGLSegments;

            OnPropertyChanged(() => this.GLCodeSegments);
        }


        public StringViewModel SelectedGLCodeSegments0
        {
            get
            {
                // The match compares each item's ToString with the stored text. A stored value not
                // in the list gives null, and the combo shows no selection.
                return GLCodeSegments.Where( x => x.ToString() == _settings.GLCodeSegments0 ).FirstOrDefault();
            }
            set
            {

                // A null value from the combo is ignored, so clearing the selection in the UI
                // never wipes the stored setting.
                if ( value == null )
                    return;

                // check for no change
                if ( value.ToString() == _settings.GLCodeSegments0 )
                    return;

                // update the value in the model
                _settings.GLCodeSegments0 = value.ToString();

                // tell the UI it changed
                OnPropertyChanged(() => this.SelectedGLCodeSegments0);
            }
        }


        public ComboViewModel SelectedSegmentFilter
        {
            get
            {
                // The filter list matches on the numeric Value as text, e.g. "3" selects
                // "Dimension 3".
                return GLCodeSegmentsFilter.Where( x => x.Value.ToString() == _settings.SegmentFilter ).FirstOrDefault();
            }
            set
            {
                if ( value == null )
                    return;

                // check for no change
                if ( value.Value.ToString() == _settings.SegmentFilter )
                    return;

                // update the value in the model
                _settings.SegmentFilter = value.Value.ToString();

                // tell the UI it changed
                OnPropertyChanged(() => this.SelectedSegmentFilter);
            }
        }


        // SEGMENT 1
        public StringViewModel SelectedGLCodeSegments1
        {
            get
            {
                return GLCodeSegments.Where( x => x.ToString() == _settings.GLCodeSegments1 ).FirstOrDefault();
            }
            set
            {

                if ( value == null )
                    return;

                // check for no change
                if ( value.ToString() == _settings.GLCodeSegments1 )
                    return;

                // update the value in the model
                _settings.GLCodeSegments1 = value.ToString();

                // tell the UI it changed
                OnPropertyChanged(() => this.SelectedGLCodeSegments1);
            }
        }


        // SEGMENT 2
        public StringViewModel SelectedGLCodeSegments2
        {
            get
            {
                return GLCodeSegments.Where( x => x.ToString() == _settings.GLCodeSegments2 ).FirstOrDefault();
            }
            set
            {

                if ( value == null )
                    return;

                // check for no change
                if ( value.ToString() == _settings.GLCodeSegments2 )
                    return;

                // update the value in the model
                _settings.GLCodeSegments2 = value.ToString();

                // tell the UI it changed
                OnPropertyChanged(() => this.SelectedGLCodeSegments2);
            }
        }


        // SEGMENT 3
        public StringViewModel SelectedGLCodeSegments3
        {
            get
            {
                return GLCodeSegments.Where( x => x.ToString() == _settings.GLCodeSegments3 ).FirstOrDefault();
            }
            set
            {

                if ( value == null )
                    return;

                // check for no change
                if ( value.ToString() == _settings.GLCodeSegments3 )
                    return;

                // update the value in the model
                _settings.GLCodeSegments3 = value.ToString();

                // tell the UI it changed
                OnPropertyChanged(() => this.SelectedGLCodeSegments3);
            }
        }


        // SEGMENT 4
        public StringViewModel SelectedGLCodeSegments4
        {
            get
            {
                return GLCodeSegments.Where( x => x.ToString() == _settings.GLCodeSegments4 ).FirstOrDefault();
            }
            set
            {

                if ( value == null )
                    return;

                // check for no change
                if ( value.ToString() == _settings.GLCodeSegments4 )
                    return;

                // update the value in the model
                _settings.GLCodeSegments4 = value.ToString();

                // tell the UI it changed
                OnPropertyChanged(() => this.SelectedGLCodeSegments4);
            }
        }


        // SEGMENT 5
        public StringViewModel SelectedGLCodeSegments5
        {
            get
            {
                return GLCodeSegments.Where( x => x.ToString() == _settings.GLCodeSegments5 ).FirstOrDefault();
            }
            set
            {

                if ( value == null )
                    return;

                // check for no change
                if ( value.ToString() == _settings.GLCodeSegments5 )
                    return;

                // update the value in the model
                _settings.GLCodeSegments5 = value.ToString();

                // tell the UI it changed
                OnPropertyChanged(() => this.SelectedGLCodeSegments5);
            }
        }

        /// <summary>
        /// Context sensitive list of available SQL Server instances.
        /// This list is pulled from the network ( browsing list ) and from the
        /// local windows registry.
        /// </summary>
        public IEnumerable<object> AvailableServersVM
        {
            get
            {
                try
                {
                    // This runs on every read. On failure the user sees the error and the binding
                    // gets null, which shows an empty list.
                    return SqlServerInfo.GetDataSources();

                }
                catch ( Exception ex )
                {
                    Utilities.ShowException( ex, "Error", false );
                    return null;
                }
            }
        }

        /// <summary>
        /// Allows clicking of 'Browse' action for SQL login details if you are doing a SQL Authentication login.
        /// In all other instances this is not applicable since the assumption is Windows Authentication against SQL Server.
        /// </summary>
        public bool CanSelectDB
        {
            get
            {
                if ( string.IsNullOrEmpty( NewServer ) )
                    return false;

                if ( SqlAuth )
                {
                    // With SQL authentication, browsing needs a non-empty login as well as a
                    // server.
                    return ( LogIn != null && LogIn != "" );
                }

                return true;
            }
        }

        public string LogIn
        {
            get
            {
                // The null test, rather than an empty test, means a login read as empty is kept,
                // while a missing key (null) is looked up again.
                if ( _login == null )
                {
                    _login = GetValue( "User ID" );
                }
                return _login;
            }
            set
            {
                _login = value;
                SaveConnectionString();
                OnPropertyChanged(() => this.CanUpdateDatabase);
            }
        }

        public string Password
        {
            get
            {
                if ( _password == null )
                {
                    _password = GetValue( "Password" );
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
        /// Security mode of SQL connection. Most use Integraded Security=SSPI to pass windows credentials,
        /// but some eBusiness Firms are using PC Credentials on the SQL Box, hence a different connection string.
        /// </summary>
        public bool SqlAuth
        {
            get
            {
                // SQL authentication is inferred from the saved connection string, not from
                // _sqlAuth. Setting SqlAuth to false only shows here once SaveConnectionString has
                // produced a string containing "Integrated Security=SSPI".
                return ConnectionString != null && !ConnectionString.Contains( "Integrated Security=SSPI" );
            }
            set
            {
                _sqlAuth = value;
                SaveConnectionString();
                OnPropertyChanged(() => this.SqlAuth);
                OnPropertyChanged(() => this.CanUpdateDatabase);
            }
        }

        public bool CanUpdateDatabase
        {
            get
            {
                // Updating needs a database name. With SQL authentication it also needs a login,
                // though the password may be blank.
                if ( NewDatabase == null || NewDatabase == "" )
                    return false;

                if ( SqlAuth )
                {
                    return ( LogIn != null && LogIn != "" );
                }

                return true;
            }
        }


        /// <summary>
        /// The actual Forecast Node ID for this Connector. This field can access the Forecast ID for child Forms.
        /// </summary>
        public int? ForecastNodeId
        {
            get { return Forecast.NodeId; }
        }

        /// <summary>
        /// Collection of Navision Periods to be mapped to Forecast layout when Values are imported from SQL.
        /// </summary>
        public ObservableCollection<IntegrationPeriodViewModel> PeriodMapCollection
        {
            get
            {
                // The map is built lazily on first read. An empty DataFieldMap gives an empty map,
                // so the database is queried again on each read.
                if ( _periodMap.Count == 0 )
                {
                    BuildPeriodMap();
                }

                return _periodMap;
            }
            set
            {
            }
        }

        public ObservableCollection<IntegrationPeriodViewModel> SegmentMapCollection
        {
            get
            {
                // This returns the same collection as PeriodMapCollection, so both bindings show
                // and edit the same rows.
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
        /// Check whether the user can see the Company Selection Dialog.
        /// </summary>
        public bool CanSelectCompany
        {
            get
            {
                // Some Integrations require login if this is to be used.
                if (Forecast != null)
                {
                    // A company can be chosen only once a data file location is set. A null
                    // SelectedPath is not equal to "" and therefore passes this test.
                    if (SelectedPath != "")
                    {
                        // Sage 200 has no company selection
                        if (Forecast.SoftwareIntegrationType == SoftwareIntegrationType.SAGE200)
                            return false;
                        else
                            return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// List of available companies in the selected server
        /// </summary>
        public ObservableCollection<ObjectViewModel<string>> AvailableCompaniesVMs
        {
            get
            {
                // Populate Companies if it hasnt populated before
                if ( _availableCompaniesVMs.Count == 0 && ShowCompanySelection )
                {
                    PopulateCompanyList();
                }

                return _availableCompaniesVMs;
            }
            set
            {
            }
        }

        /// <summary>
        /// The currently selected company
        /// </summary>
        public ObjectViewModel<string> SelectedCompanyVM
        {
            get
            {
                // A new wrapper is created on every read, so the UI cannot rely on identity to
                // find the item in the company list.
                return new ObjectViewModel<string>( _settings.DataFileLocation );            

            }
            set
            {
                // Company and branch both write DataFileLocation, so selecting one replaces the
                // other. A null value throws here.
                if ( value.ModelObject.ToString() == _settings.DataFileLocation )
                {
                    return;
                }

                _settings.DataFileLocation = value.ModelObject.ToString();
                OnPropertyChanged(() => this.SelectedCompanyVM);
            }
        }

        /// <summary>
        /// A list of available branches in the selected server
        /// </summary>
        public ObservableCollection<ObjectViewModel<string>> AvailableBranchesVMs
        {
            get
            {
                // Populate branches if hasnt been populated before
                if ( _availableBranchesVMs.Count == 0 && ShowBranchSelection )
                {
                    PopulateBranchList();
                }

                return _availableBranchesVMs;
            }
            set
            {
            }
        }

        public List<IntegrationSegmentsViewModel> AvailableDepartmentsVMs
        {
            get
            {
                if (_availableDepartmentsVMs.Count == 0)
                {
                    PopulateDepartmentsList();
                }

                return _availableDepartmentsVMs;
            }
            set
            {
            }
        }

        /// <summary>
        /// Creates a list of the departments from the work table.
        /// It will only retreive the status and code.
        /// </summary>
        private void PopulateDepartmentsList()
        {
            _availableDepartmentsVMs.Clear();

            // With no connection string there is nothing to query, so the list stays empty. The
            // getter will then try again on every read.
            if (_settings.IntegrationDB.ConnectionString == null)
                return;

            var db = _settings.IntegrationDB;

            // Forecast.NodeId must have a value here; .Value throws when it is null.
            IEnumerable<IntegrationSegment> departments = db.GetDepartments(Forecast.NodeId.Value);
            foreach (IntegrationSegment tdeps in departments)
            {
                IntegrationSegmentsViewModel segmentVM = new IntegrationSegmentsViewModel();
                segmentVM.integrationDatabase = db;
                segmentVM.ForecastNodeID = Forecast.NodeId.Value;
                segmentVM.code = tdeps.SegmentCode.Trim();
                // A blank description is shown as "Undefined", so no row in the list has an empty
                // name.
                segmentVM.SegmentName = tdeps.SegmentDescription.Trim() == "" ? "Undefined" : tdeps.SegmentDescription.Trim();
                segmentVM.SegmentID = tdeps.DimentionCode;
                segmentVM.Selected = tdeps.Selected;
                _availableDepartmentsVMs.Add(segmentVM);
            }

            OnPropertyChanged(() => this.AvailableDepartmentsVMs);
        }

        /// <summary>
        /// A list for cost centers.
        /// </summary>
        public List<IntegrationSegmentsViewModel> AvailableCostCenterVMs
        {

            get
            {
                if (_availableCostCenterVMs.Count == 0)
                {
                    PopulateCostCenterList();
                }

                return _availableCostCenterVMs;
            }
            set
            {
            }
        }


        public bool UseSegments
        {
            get
            {
                return _settings.UseSegments;
            }
            set
            {
                _settings.UseSegments = value;
            }
        }
        /// <summary>
        /// Create a list of Cost Centers and add it to the list.
        /// </summary>
        private void PopulateCostCenterList()
        {
            _availableCostCenterVMs.Clear();

            if (_settings.IntegrationDB.ConnectionString == null)
                return;

            var db = _settings.IntegrationDB;

            IEnumerable<IntegrationSegment> costCenter = db.GetCostCenters(Forecast.NodeId.Value);
            foreach (IntegrationSegment tdeps in costCenter)
            {
                IntegrationSegmentsViewModel segmentVM = new IntegrationSegmentsViewModel();
                segmentVM.integrationDatabase = db;
                segmentVM.ForecastNodeID = Forecast.NodeId.Value;
                segmentVM.code = tdeps.SegmentCode.Trim();
                segmentVM.SegmentName = tdeps.SegmentDescription.Trim() == "" ? "Undefined" : tdeps.SegmentDescription.Trim();
                segmentVM.SegmentID = tdeps.DimentionCode;
                segmentVM.Selected = tdeps.Selected;
                _availableCostCenterVMs.Add( segmentVM );

            }

            OnPropertyChanged(() => this.AvailableCostCenterVMs);
        }

        public DateTime FinancialYear
        {
            get { return Forecast.IntegrationSettings.FinancialYear; }
            set
            {
                // Check if this the new value its equal to the current value
                if ( Forecast.IntegrationSettings.FinancialYear == value )
                {
                    return;
                }


                Forecast.IntegrationSettings.FinancialYear = value;
                OnPropertyChanged(() => this.FinancialYear);

            }
        }
        

        /// <summary>
        /// Gets the selected branch back
        /// </summary>
        public ObjectViewModel<string> SelectedBranchVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<string>, string>( _settings.DataFileLocation );
            }
            set
            {
                if ( value.ModelObject.ToString() == _settings.DataFileLocation )
                {
                    return;
                }

                _settings.DataFileLocation = value.ModelObject.ToString();
                OnPropertyChanged(() => this.SelectedBranchVM);
            }
        }


        public SelectIntegrationDatabaseViewModel SelectIntegrationDatabaseVM
        {
            get
            {
                return new SelectIntegrationDatabaseViewModel( this );
            }
        }

        public string AccDataPath
        {
            get { return Forecast.IntegrationSettings.DbConnectionString; }
            set
            {
                // Check if this the new value its equal to the current value
                if ( Forecast.IntegrationSettings.DbConnectionString == value )
                {
                    return;
                }


                Forecast.IntegrationSettings.DbConnectionString = value;
                OnPropertyChanged(() => this.AccDataPath);

            }
        }



        public string SelectedPath
        {
            get { return Forecast.IntegrationSettings.DataFileLocation; }
            set
            {
                // Check if this the new value its equal to the current value
                if ( Forecast.IntegrationSettings.DataFileLocation == value )
                {
                    return;
                }

                Forecast.IntegrationSettings.DataFileLocation = value;
                OnPropertyChanged(() => this.SelectedPath);

            }
        }

        public string UserName
        {
            get { return Forecast.IntegrationSettings.Username; }
            set
            {
                // Check if this the new value its equal to the current value
                if ( Forecast.IntegrationSettings.Username == value )
                {
                    return;
                }

                Forecast.IntegrationSettings.Username = value;
                OnPropertyChanged(() => this.UserName);

            }
        }

        public string UserPassword
        {
            get { return Forecast.IntegrationSettings.Password; }
            set
            {
                // Check if this the new value its equal to the current value
                if ( Forecast.IntegrationSettings.Password == value )
                {
                    return;
                }

                Forecast.IntegrationSettings.Password = value;
                OnPropertyChanged(() => this.UserPassword);

            }
        }

        public override string EnglishName
        {
            get { return Forecast.SoftwareIntegrationType.ToString() + " Integration Setttings"; }
        }

        #region renrara GX Sepecific Segment Code
        public bool SelectAllDimension1
        {
            // Indexes 0 to 4 here stand for the integration database's first to fifth dimensions.
            get { return GetDimention( 0 ); }
            set
            {
                SetDimention( 0, value );
                OnPropertyChanged(() => this.SelectAllDimension1);
            }
        }

        public bool SelectAllDimension2
        {
            get { return GetDimention( 1 ); }
            set
            {
                SetDimention( 1, value );
                OnPropertyChanged(() => this.SelectAllDimension2);
            }
        }

        public bool SelectAllDimension3
        {
            get { return GetDimention( 2 ); }
            set
            {
                SetDimention( 2, value );
                OnPropertyChanged(() => this.SelectAllDimension3);
            }
        }

        public bool SelectAllDimension4
        {
            get { return GetDimention( 3 ); }
            set
            {
                SetDimention( 3, value );
                OnPropertyChanged(() => this.SelectAllDimension4);
            }
        }

        public bool SelectAllDimension5
        {
            get { return GetDimention( 4 ); }
            set
            {
                SetDimention( 4, value );
                OnPropertyChanged(() => this.SelectAllDimension5);
            }
        }

        public bool Dimension1AsFolder
        {
            get
            {
                return _settings.Dimension1AsFolder;
            }
            set
            {
                _settings.Dimension1AsFolder = value;
                OnPropertyChanged(() => this.Dimension1AsFolder);
            }
        }

        public bool Dimension2AsFolder
        {
            get
            {
                return _settings.Dimension2AsFolder;
            }
            set
            {
                _settings.Dimension2AsFolder = value;
                OnPropertyChanged(() => this.Dimension2AsFolder);
            }
        }

        public bool Dimension3AsFolder
        {
            get
            {
                return _settings.Dimension3AsFolder;
            }
            set
            {
                _settings.Dimension3AsFolder = value;
                OnPropertyChanged(() => this.Dimension3AsFolder);
            }
        }

        public bool Dimension4AsFolder
        {
            get
            {
                return _settings.Dimension4AsFolder;
            }
            set
            {
                _settings.Dimension4AsFolder = value;
                OnPropertyChanged(() => this.Dimension4AsFolder);
            }
        }

        public bool Dimension5AsFolder
        {
            get
            {
                return _settings.Dimension5AsFolder;
            }
            set
            {
                _settings.Dimension5AsFolder = value;
                OnPropertyChanged(() => this.Dimension5AsFolder);
            }
        }

        public bool IsImportAllowed => _isImportAllowed;

        /// <summary>
        /// Returns false when no dimensions are stored or when the database has no dimension at
        /// this index. This makes the getter safe to call before a connection exists.
        /// </summary>
        private bool GetDimention( int index )
        {
            // Check if the dimentions are not empty
            if ( string.IsNullOrEmpty( _settings.SelectedDimensions ) || string.IsNullOrEmpty( _settings.IntegrationDB.GetDimention( index ) ) )
            {
                return false;
            }

            // SelectedDimensions is a string of codes, each preceded by a comma, e.g. ",D1,D3".
            // Matching on "," + code means a code is found only at the start of an entry, so "D1"
            // is not matched by ",XD1". A code that is a prefix of another (",D1" inside ",D10")
            // still matches.
            return _settings.SelectedDimensions.Contains( "," + _settings.IntegrationDB.GetDimention( index ) );
        }

        /// <summary>
        /// Sets the dimentions to a string on the settings, separated with comma
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        private void SetDimention( int index, bool value )
        {
            var dimention = _settings.IntegrationDB.GetDimention( index );

            // Returns early when the requested state already matches, so a code is never appended
            // twice and Replace is never run for a code that is not present.
            if ( value == _settings.SelectedDimensions.Contains( "," + dimention ) )
            {
                return;
            }

            if ( value )
            {
                _settings.SelectedDimensions = _settings.SelectedDimensions + "," + dimention;

                foreach ( var seg in _segments )
                {
                    // Both sides are trimmed because dimension codes from the database may carry
                    // padding. Without the trim, a padded code would not match and its segments
                    // would stay unchanged.
                    if ( seg.ModelObject.DimentionCode.Trim() == dimention.Trim() )
                    {
                        seg.ModelObject.IsSelected = true;
                    }
                }
            }
            else
            {
                // Replace removes every occurrence of "," + code, including one that is a prefix
                // of a longer code. For example, with ",D1,D10", removing D1 leaves "0".
                _settings.SelectedDimensions = _settings.SelectedDimensions.Replace( "," + dimention, "" );

                foreach ( var seg in _segments )
                {
                    if ( seg.ModelObject.DimentionCode.Trim() == dimention.Trim() )
                    {
                        seg.ModelObject.IsSelected = false;
                    }
                }
            }

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Populates the segment list.
        /// </summary>
        private void PopulateSegmentList()
        {
            _segments.Clear();

            var integrationDatabase = _settings.IntegrationDB;
            var segments = integrationDatabase.GetSegments();

            foreach ( var integrationSegment in segments )
            {
                // Set the settings
                integrationSegment.Settings = _settings;
                var segmentIsSelected = this.IsSegmentSelected( integrationDatabase, integrationSegment );

                // The stored per-dimension selections are applied only when some dimension list
                // exists. When SelectedDimensions is empty, each segment keeps the IsSelected
                // value it came with.
                if ( !string.IsNullOrEmpty( _settings.SelectedDimensions ) )
                {
                    if ( segmentIsSelected )
                    {
                        integrationSegment.IsSelected = true;
                    }
                    else
                    {
                        integrationSegment.IsSelected = false;
                    }
                }

                var segNew = new IntegrationSegmentViewModel( integrationSegment );
                // The display name is the trimmed code and description joined by a hyphen, e.g.
                // "100 " and " Sales" become "100-Sales".
                segNew.Name = integrationSegment.SegmentCode.Trim() + "-" + integrationSegment.SegmentDescription.Trim();
                _segments.Add( segNew );
            }
        }

        private bool IsSegmentSelected( IIntegrationDatabase db, IntegrationSegment segment )
        {
            bool ret = false;

            // A dimension's position in db.Dimensions selects which of the five stored lists is
            // checked. A code not in the list (index -1) or beyond the fifth counts as not
            // selected.
            switch ( db.Dimensions.IndexOf( segment.DimentionCode ) )
            {
                case 0:
                    // This is a Contains test on the stored selection for the dimension, so the
                    // segment code only has to be found within it.
                    ret = _settings.Dimension1SelectedSegments.Contains( segment.SegmentCode );
                    break;
                case 1:
                    ret = _settings.Dimension2SelectedSegments.Contains( segment.SegmentCode );
                    break;
                case 2:
                    ret = _settings.Dimension3SelectedSegments.Contains( segment.SegmentCode );
                    break;
                case 3:
                    ret = _settings.Dimension4SelectedSegments.Contains( segment.SegmentCode );
                    break;
                case 4:
                    ret = _settings.Dimension5SelectedSegments.Contains( segment.SegmentCode );
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Called through the Mediator when a child segment dialog changes a selection. It is
        /// reached only because the constructor calls Mediator.Register(this).
        /// </summary>
        [MediatorMessageSink( "IntegrationSegmentSelectionChanged", ParameterType = typeof( string ) )]
        public void ChildSegmentSelectinChanged( string dimensionCode )
        {
            // The value of index is not used below. Matching is done on the dimension code itself.
            int index = _settings.IntegrationDB.Dimensions.IndexOf( dimensionCode );

            bool isSetToTrue = true;

            foreach ( var segment in _settings.IntegrationDB.GetSegments() )
            {
                if ( segment.DimentionCode == dimensionCode )
                {
                    // Settings is attached before IsSelected is read, as PopulateSegmentList does,
                    // because the segment reads its selection state from these settings.
                    segment.Settings = _settings;
                    if ( !segment.IsSelected )
                    {
                        isSetToTrue = false;
                    }
                }
            }

            // This adds the code only when every segment of that dimension is selected and the
            // code is not already listed. When any segment is unselected it removes the code, so
            // unticking one segment clears the "select all" state for its dimension.
            if ( isSetToTrue && !_settings.SelectedDimensions.Contains( dimensionCode ) )
            {
                _settings.SelectedDimensions = _settings.SelectedDimensions + "," + dimensionCode;
            }
            else if ( !isSetToTrue )
            {
                _settings.SelectedDimensions = _settings.SelectedDimensions.Replace( "," + dimensionCode, "" );
            }

            // All five flags are raised because only the dimension code is known here, not which
            // SelectAll property it maps to.
            OnPropertyChanged(() => this.SelectAllDimension1);
            OnPropertyChanged(() => this.SelectAllDimension2);
            OnPropertyChanged(() => this.SelectAllDimension3);
            OnPropertyChanged(() => this.SelectAllDimension4);
            OnPropertyChanged(() => this.SelectAllDimension5);
        }

        /// <summary>
        /// Populates the list of companies.
        /// </summary>
        private void PopulateCompanyList()
        {
            _availableCompaniesVMs.Clear();

            var companies = _settings.IntegrationDB.GetCompanyList();

            // Fill the companies list with the values from SQL
            foreach ( string comp in companies )
            {
                // Each company name becomes its own view model, and the list is cleared first so
                // that repeated tests do not add duplicates.
                _availableCompaniesVMs.Add( new ObjectViewModel<string>( comp ) );
            }

            // Set them only if there is at least 1
            if ( _availableCompaniesVMs.Count > 0 )
            {
                OnPropertyChanged(() => this.AvailableCompaniesVMs);
            }
        }

        /// <summary>
        /// Populates the list of branches.
        /// </summary>
        private void PopulateBranchList()
        {
            _availableBranchesVMs.Clear();

            IIntegrationDatabase integrationDB = _settings.IntegrationDB;
            IEnumerable<string> branches = integrationDB.GetBrachList();

            // The collection is replaced rather than refilled, so bindings only see the new
            // instance through the notification below. With no branches, the UI is not notified.
            _availableBranchesVMs = ViewModelFactory.GetViewModels<ObjectViewModel<string>, string>( branches );
            // Set them only if there is at least 1
            if ( _availableBranchesVMs.Count > 0 )
            {
                OnPropertyChanged(() => this.AvailableBranchesVMs);
            }
        }

        /// <summary>
        /// Builds the period map.
        /// </summary>
        private void BuildPeriodMap()
        {
            // allPeriods is built afresh on each call and passed to every row, so all rows in one
            // build share the same list of choices.
            _periodMap.Clear();
            ObservableCollection<StringViewModel> allPeriods = new ObservableCollection<StringViewModel>();

            // Obtain all periods from database
            foreach ( string period in _settings.IntegrationDB.GetIntegrationPeriods() )
            {
                allPeriods.Add( new StringViewModel( period, true ) );
            }

            // Obtain settings from database
            foreach ( string periodMap in ( Forecast.IntegrationSettings.DataFieldMap ).Split( ',' ) )
            {
                // Each entry of DataFieldMap has the form "month:period", e.g. "0:3,1:4," maps
                // forecast month 0 to period 3. Entries without a colon, such as the empty entry
                // after the trailing comma, are skipped.
                string[] split = periodMap.Split( ':' );
                if ( split.Length > 1 )
                {
                    // Convert.ToInt32 throws on a non-numeric part, so a malformed map stops the
                    // build part way through.
                    _periodMap.Add( new IntegrationPeriodViewModel( Convert.ToInt32( split[1] ), this, allPeriods,
                                                                    Convert.ToInt32( split[0] ), _periodMap ) );
                }
            }
        }

        public void SaveDataFieldMap()
        {
            string map = "";
            int numMonths = 0;

            foreach ( IntegrationPeriodViewModel mapVM in _periodMap )
            {
                // The month index is rebuilt from the order in _periodMap, starting at 0, rather
                // than from any month stored earlier. The string always ends with a comma, which
                // BuildPeriodMap skips on reading.
                map = map + numMonths.ToString() + ":" + mapVM.SelectedPeriod.ToString() + ",";
                numMonths += 1;
            }

            Forecast.IntegrationSettings.DataFieldMap = map;
        }

        /// <summary>
        /// Returns a string that represents the connection string
        /// </summary>
        /// <returns></returns>
        public static string GetConnectionString( string server, string database, bool sqlAuth = false, string user = "", string password = "" )
        {
            // The log-in part always ends with ';', so appending the catalog gives a well-formed
            // string, e.g. "Data Source=S;...;Initial Catalog=D;".
            return GetLogInString( server, sqlAuth, user, password ) + "Initial Catalog=" + database + ";";
        }

        public static string GetLogInString( string server, bool sqlAuth = false, string user = "", string password = "" )
        {
            string ret;

            if ( sqlAuth )
            {
                // In SQL-auth mode, user and password are inserted as given. A ';' or '=' in them
                // would split into extra parts when GetValue reads the string back.
                ret = "Data Source=" + server + ";User ID=" + user + ";Password=" + password + ";";
            }
            else
            {
                // Windows mode writes "Integrated Security=SSPI", which is exactly the text
                // SqlAuth looks for.
                ret = "Data Source=" + server + ";Persist Security Info=True;Integrated Security=SSPI;";
            }

            return ret;
        }

        private void BrowseServer()
        {
            DialogFactory.ShowDialog( new SelectSqlServerViewModel( this ) );
        }

        private void BrowseDatabase()
        {
            // If no server was chosen, the current server is copied into NewServer first. This
            // also rewrites the connection string through the setter.
            if ( NewServer == null || NewServer.Trim() == "" )
            {
                NewServer = CurrentServer;
            }

            DialogFactory.ShowDialog( new SelectDatabaseViewModel( this ) );
        }

        private string GetValue( string key )
        {
            if ( ConnectionString != null && key != null )
            {
                // The connection string is split on ';' then '=', and the first matching key wins.
                // Key comparison ignores case and surrounding spaces, but the value is returned
                // untrimmed.
                string[] split = ConnectionString.Split( ';' );

                foreach ( string splitPortion in split )
                {
                    string[] split2 = splitPortion.Split( '=' );
                    if ( split2[0].ToLower().Trim() == key.ToLower().Trim() )
                    {
                        // A part without '=' whose name matches the key would leave split2 with
                        // one element and throw here. A value containing '=' is cut off at that
                        // sign.
                        return split2[1];
                    }
                }
            }
            return null;
        }

        private void SaveConnectionString()
        {
            // The string is rebuilt from the new server, database, login and password fields on
            // every edit, so each setter writes the whole string. Before NewServer or NewDatabase
            // is set, those parts are taken from the current connection string.
            _settings.DbConnectionString = GetConnectionString( _newServer ?? CurrentServer, _newDatabase ?? CurrentDatabase, _sqlAuth, LogIn, Password );
        }

        /// <summary>
        /// Tests the connection.
        /// </summary>
        private void TestConnection()
        {
            var message = "";

            // If nothing has been saved yet, the string is built from the fields entered so far,
            // so a test can run before any field triggered a save.
            if ( string.IsNullOrEmpty( ConnectionString ) )
            {
                SaveConnectionString();
            }

            // The database object must get the current string before TestConnection, since it
            // connects using its own ConnectionString property.
            _settings.IntegrationDB.ConnectionString = ConnectionString;

            bool bConnection = this._settings.IntegrationDB.TestConnection( ref message );

            // if yes - allow stuff to happen. (such as companies list )
            if ( bConnection )
            {
                // Lists are loaded only after a successful connection, because each loader queries
                // the integration database.
                if ( ShowCompanySelection )
                {
                    PopulateCompanyList();
                }

                if ( ShowBranchSelection )
                {
                    PopulateBranchList();
                }


                if ( ShowSegmentSettings )
                {
                    PopulateSegmentList();
                }

                if (isSage200SegementUsing)
                {
                    PopulateDepartmentsList();
                    PopulateCostCenterList();
                }

                //Sage 200 doesnt have integration periode so it needs to be skipped when doing connection test else run time exception will happen since sql statement will throw error
                //since there is no AccPeriod table
                if (Forecast.SoftwareIntegrationType!=SoftwareIntegrationType.SAGE200)
                    BuildPeriodMap();

                // Import becomes allowed only after a successful test. A failed test does not
                // reset a flag set by an earlier successful one.
                _isImportAllowed = true;
                OnPropertyChanged( () => this.IsImportAllowed );

                DialogFactory.ShowMessageBoxOk( "Connection OK", "Integration Database" );
            }
            else
            {
                DialogFactory.ShowMessageBoxOk( "Connection could not be established.\r\nPlease contact support.\r\n" + message, "Integration Database" );
            }
        }

        #endregion

        #region Overriden Dialog Methods

        /// <summary>
        /// Overriden event for clicking Ok.
        /// </summary>
        protected override void OnClosingOk()
        {
           
        }

        /// <summary>
        /// Overriden event for clicking Cancel.
        /// </summary>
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

        #endregion

        #region Private Variables

        private ObservableCollection<string> _chartsOfAccountsList = new ObservableCollection<string>();

        private ObservableCollection<IntegrationPeriodViewModel> _periodMap = new ObservableCollection<IntegrationPeriodViewModel>();

        private List<IntegrationSegmentViewModel> _segments = new List<IntegrationSegmentViewModel>();

        private ObservableCollection<ObjectViewModel<string>> _availableCompaniesVMs = new ObservableCollection<ObjectViewModel<string>>();

        private ObservableCollection<ObjectViewModel<string>> _availableBranchesVMs = new ObservableCollection<ObjectViewModel<string>>();

        private List<IntegrationSegmentsViewModel> _availableDepartmentsVMs = new List<IntegrationSegmentsViewModel>();

        private List<IntegrationSegmentsViewModel> _availableCostCenterVMs = new List<IntegrationSegmentsViewModel>();



        #endregion
    }

}
