/*
 * Backs the dialog for opening forecasts, switching the SQL Server database and logging users in
 * or out. The view passes selected grid rows into SelectedData, and the first row's first column
 * becomes the node id that the open, rename, copy, delete, export and group actions use. Commands
 * built in the constructor mostly open further dialogs through DialogFactory, and their enablement
 * reads the current user from UserMaintenance and open-forecast state from MainWindowViewModel.
 * The child server and database pickers write NewServer, NewDatabase, LogIn and Password back
 * here. UpdateDatabase then logs out, clears caches, reconnects, resets those fields and opens the
 * log-in dialog.
 */
using System;
using MediatorLib;

using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using System.Data;

using Dalrilia.Common;
using Dalrilia.Model;

using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
    #region Select Database (Forecast)

    /// <summary>
    /// Implements IParentSelectDatabase so that SelectSqlServerViewModel and
    /// SelectDatabaseViewModel can read and write the connection fields of this dialog.
    /// </summary>
    public class SelectDatabaseForecastViewModel : DialogViewModel, IParentSelectDatabase
    {
        #region IDialogResultable Members

        public override string EnglishName
        {
            get { return "Open Forecast"; }
        }

        /// <summary>
        /// Holds the rows most recently handed over by the view; only element 0 is ever read.
        /// </summary>
        private object[] _selectedData;
        /// <summary>
        /// OK is enabled only when a forecast row is selected and tab 0 is active, so on any other
        /// tab OK stays disabled even with a selection.
        /// </summary>
        public override bool CanOk
        {
            get { return HasSelectedForecast && SelectedTabIndex == 0; }
        }
        public override bool CanCancel { get { return true; } }

        #endregion // IDialogResultable Members

        #region Helper Methods

        /// <summary>
        /// Accepting the dialog opens the selected forecast by node id through the main window.
        /// </summary>
        protected override void OnClosingOk()
        {
            OpenForecast();
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }

        private void OpenForecast()
        {
            MainWindowViewModel.OpenForecast(SelectedForecastNodeId);
        }

        #endregion // Helper Methods

        #region Controller methods

        public object[] SelectedData
        {
            get { return _selectedData; }
            // Raises CanOk because OK enablement is computed from the selection held here.
            set
            {
                _selectedData = value;
                OnPropertyChanged(() => CanOk);
            }
        }

        /// <summary>
        /// Reads column 0 of the first selected row's DataRow as the node id. For example, a
        /// selected row whose first column holds 17 yields 17. The result is null when nothing is
        /// selected, and the cast expects a boxed int in that column.
        /// </summary>
        public int? SelectedForecastNodeId
        {
            get
            {
                if (_selectedData == null || _selectedData.Length == 0)
                    return null;

                DataRowView dataRowView = _selectedData[0] as DataRowView;
                var res = dataRowView.Row.ItemArray[0];
                return (int?)res;
            }
        }

        /// <summary>
        /// Uses the same first row as SelectedForecastNodeId but reads its "Name" column and
        /// converts it to a string.
        /// </summary>
        public string SelectedForecastName
        {
            get
            {
                if (_selectedData == null || _selectedData.Length == 0)
                    return null;

                DataRowView dataRowView = _selectedData[0] as DataRowView;
                return dataRowView.Row["Name"].ToString();
            }
        }

        /// <summary>
        /// Changing the SQL database requires that no forecast is open in the main window and that
        /// the current connection is not the LocalDB instance.
        /// </summary>
        public bool IsEnabledChangeSQL
        {
            get
            {
                return !MainWindowViewModel.MainWindowVM.HasSelectedForecast && !IsLocalDb;
            }
        }

        /// <summary>
        /// Case-sensitive substring test on the current connection string, so a connection string
        /// containing "Source=(LocalDB)\MSSQLLocalDB" counts as local.
        /// </summary>
        public bool IsLocalDb
        {
            get
            {
                return DalriliaDb.DatabaseDetails.ConnectionString.Contains(@"Source=(LocalDB)\MSSQLLocalDB");
            }
        }

        /// <summary>
        /// Adds the network-license requirement on top of IsEnabledChangeSQL.
        /// </summary>
        public bool IsChangeSQLAllowed
        {
            get
            {
                return IsEnabledChangeSQL && SoftwareMaintenance.IsNetworkLicense;
            }
        }

        /// <summary>
        /// Returns explanatory text only while changing SQL is blocked; null means no tooltip text
        /// is supplied.
        /// </summary>
        public string ChangeSqlToolTip
        {
            get
            {
                if (!IsEnabledChangeSQL)
                    return "Please close all Forecasts before changing SQL database.";
                return null;
            }
        }

        /// <summary>
        /// Follows CanChangeUser, so the text appears only while a forecast is open.
        /// </summary>
        public string ChangeUserToolTip
        {
            get
            {
                if (!CanChangeUser)
                    return "Please close all Forecasts before changing user.";

                return null;
            }
        }

        protected bool HasSelectedForecast
        {
            get { return SelectedForecastNodeId != null; }
        }

        /// <summary>
        /// Copying needs both a logged-in user and a selected row.
        /// </summary>
        public bool CanCopyForecast
        {
            get
            {
                return CanNewForecast && HasSelectedForecast;
            }
        }

        public bool CanNewForecast
        {
            get
            {
                return IsLoggedIn;
            }
        }

        public bool CanNewConsolidation
        {
            get
            {
                return IsLoggedIn;
            }
        }

        /// <summary>
        /// User changes are blocked while any forecast is open in the main window.
        /// </summary>
        public bool CanChangeUser
        {
            get
            {
                return !MainWindowViewModel.MainWindowVM.HasSelectedForecast;
            }
        }

        /// <summary>
        /// Update needs SQL changes to be allowed and a non-empty NewDatabase, plus a non-empty
        /// LogIn when SqlAuth is set. For example, NewDatabase "Sales" with SqlAuth true and LogIn
        /// "" gives false, while the same values with SqlAuth false give true because LogIn is then
        /// ignored.
        /// </summary>
        public bool CanUpdateDatabase
        {
            get
            {
                return IsEnabledChangeSQL && (NewDatabase != null && NewDatabase != "" && (!SqlAuth || (LogIn != null && LogIn != "")));
            }
        }

        /// <summary>
        /// Being logged in means only that UserMaintenance holds a current user.
        /// </summary>
        public bool IsLoggedIn
        {
            get { return UserMaintenance.CurrentUser != null; }
        }

        public virtual bool AreButtonsVisible
        {
            get { return true; }
        }

        public virtual bool AdminButtonsVisible
        {
            // Relies on the numeric order of UserType: any value less than or equal to
            // SystemAdministrator shows the admin buttons.
            get { return IsLoggedIn && UserMaintenance.CurrentUser.UserType <= UserType.SystemAdministrator; }
        }

        public virtual bool SupportButtonsVisible
        {
            // Unlike the admin check, this matches ClientSupport exactly.
            get { return IsLoggedIn && UserMaintenance.CurrentUser.UserType == UserType.ClientSupport; }
        }

        public string CaptionLogInButton
        {
            get { return IsLoggedIn ? "Log Out of Dalrilia" : "Log In to Dalrilia"; }
        }

        #endregion // Controller methods

        #region User Maintenance tab
        /// <summary>
        /// Null while DalriliaDb is not valid, so the view shows no server or database name.
        /// </summary>
        public string CurrentServer
        {
            get
            {
                return DalriliaDb.IsValid ? DalriliaDb.DatabaseDetails.ServerName : null;
            }
        }

        public string CurrentDatabase
        {
            get
            {
                return DalriliaDb.IsValid ? DalriliaDb.DatabaseDetails.DatabaseName : null;
            }
        }

        private string _newServer;
        public string NewServer
        {
            get => _newServer;
            set
            {
                _newServer = value;

                OnPropertyChanged(() => NewServer);
            }
        }

        private string _newDatabase;
        /// <summary>
        /// Also raises CanUpdateDatabase because that check reads NewDatabase; NewServer does not
        /// raise it because the check never reads the server.
        /// </summary>
        public string NewDatabase
        {
            get => _newDatabase;
            set
            {
                _newDatabase = value;

                OnPropertyChanged(() => NewDatabase);
                OnPropertyChanged(() => CanUpdateDatabase);
            }
        }

        /// <summary>
        /// A null backing field means "take the current connection's login": the first read copies
        /// it from DatabaseDetails. Assigning "" keeps the field empty instead of reloading it, and
        /// UpdateDatabase sets it back to null to reload from the new connection.
        /// </summary>
        private string _logIn;
        public string LogIn
        {
            get
            {
                if (_logIn == null)
                    _logIn = DalriliaDb.DatabaseDetails.Login;

                return _logIn;
            }
            set
            {
                // Raises only CanUpdateDatabase, whose result depends on LogIn when SqlAuth is
                // set.
                _logIn = value;

                OnPropertyChanged(() => CanUpdateDatabase);
            }
        }

        private string _password;
        /// <summary>
        /// Lazily copied from the current connection like LogIn; the setter raises no change
        /// notification.
        /// </summary>
        public string Password
        {
            get
            {
                if (_password == null)
                    _password = DalriliaDb.DatabaseDetails.Password;

                return _password;
            }
            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// Null marks that the authentication mode has not yet been read from the current
        /// connection.
        /// </summary>
        private bool? _sqlAuth;
        public bool SqlAuth
        {
            get
            {
                if (_sqlAuth == null)
                    _sqlAuth = DalriliaDb.DatabaseDetails.IsSqlAuthentication;

                return _sqlAuth.Value;
            }
            set
            {
                _sqlAuth = value;
                OnPropertyChanged(() => SqlAuth);
                OnPropertyChanged(() => CanUpdateDatabase);
            }
        }

        /// <summary>
        /// Passed to DalriliaDb.Init and reset to false after a successful update.
        /// </summary>
        public bool CreateNewDatabase { get; set; }
        #endregion //User and Database tab

        #region Forecast Maintenance tab

        /// <summary>
        /// Each read queries DalriliaDb again for the current user's node, so callers raise
        /// PropertyChanged on ForecastList to make the view refetch it. Returns null when nobody is
        /// logged in.
        /// </summary>
        public System.Data.DataView ForecastList
        {
            get
            {
                // Dalrilia Forecasts
                return IsLoggedIn ? DalriliaDb.GetForecastList(UserMaintenance.CurrentUser.NodeId) : null;
            }
        }

        #endregion // Forecast Maintenance tab

        #region Forecast commands

        /// <summary>
        /// Every command property below is assigned once in the constructor and has a private
        /// setter.
        /// </summary>
        public RelayCommand NewForecastCommand
        {
            get;
            private set;
        }

        public RelayCommand NewConsolidationCommand
        {
            get;
            private set;
        }

        public RelayCommand RenameForecastCommand
        {
            get;
            private set;
        }

        public RelayCommand CopyForecastCommand
        {
            get;
            private set;
        }

        public RelayCommand CopyForecastNoValuesCommand
        {
            get;
            private set;
        }

        public RelayCommand ChangeForecastGroupCommand
        {
            get;
            private set;
        }

        public RelayCommand DeleteForecastCommand
        {
            get;
            private set;
        }

        public RelayCommand RefreshAllHotlinksCommand
        {
            get;
            private set;
        }

        public RelayCommand RecalAllForecastSystemRecords
        {
            get;
            private set;
        }


        public RelayCommand LogInOutCommand
        {
            get;
            private set;
        }

        public RelayCommand UpdateCurrentUserCommand
        {
            get;
            private set;
        }

        public RelayCommand CloseUserSessionCommand
        {
            get;
            private set;
        }

        public RelayCommand UserMaintenanceCommand
        {
            get;
            private set;
        }

        public RelayCommand ExportForecastCommand
        {
            get;
            private set;
        }

        public RelayCommand ImportForecastCommand
        {
            get;
            private set;
        }

        public RelayCommand ExportForecastDataCommand
        {
            get;
            private set;
        }

        public RelayCommand ImportForecastDataCommand
        {
            get;
            private set;
        }

        public RelayCommand SalesImportCommand
        {
            get;
            private set;
        }

        public RelayCommand EmployeeDetailsImportCommand
        {
            get;
            private set;
        }

        public RelayCommand IntegrationActualImportCommand
        {
            get;
            private set;
        }

        public RelayCommand CostImportCommand
        {
            get;
            private set;
        }

        public RelayCommand BrowseServerCommand
        {
            get;
            private set;
        }

        public RelayCommand BrowseDatabaseCommand
        {
            get;
            private set;
        }

        public RelayCommand UpdateDatabaseCommand
        {
            get;
            private set;
        }

        public RelayCommand PrintOTRCommand
        {
            get;
            private set;
        }
        #endregion // Forecast commands

        #region Constructor

        /// <summary>
        /// The second lambda of each RelayCommand is its enablement condition over the current
        /// state. BrowseServer and BrowseDatabase are given none, and the base receives null.
        /// </summary>
        public SelectDatabaseForecastViewModel()
            : base(null)
        {
            NewForecastCommand = new RelayCommand(param => NewForecast(NodeType.Forecast), param => IsLoggedIn);
            NewConsolidationCommand = new RelayCommand(param => NewForecast(NodeType.Consolidation), param => IsLoggedIn);
            RenameForecastCommand = new RelayCommand(param => RenameForecast(), param => HasSelectedForecast);
            CopyForecastCommand = new RelayCommand(param => CopyForecast(), param => CanCopyForecast);
            CopyForecastNoValuesCommand = new RelayCommand(param => CopyForecastNoValues(), param => CanCopyForecast);
            // Changing a forecast's group also needs the admin check from AdminButtonsVisible.
            ChangeForecastGroupCommand = new RelayCommand(param => ChangeForecastGroup(), param => HasSelectedForecast && AdminButtonsVisible);
            DeleteForecastCommand = new RelayCommand(param => DeleteForecast(), param => HasSelectedForecast);
            RefreshAllHotlinksCommand = new RelayCommand(param => RefreshAllHotlinks(), param => IsLoggedIn);
            RecalAllForecastSystemRecords = new RelayCommand(param => RecalcAllSystemRecords(), param => IsLoggedIn);

            // Log in/out and closing sessions share CanChangeUser, so both are unavailable while a
            // forecast is open.
            LogInOutCommand = new RelayCommand(param => UserLogInLogOut(), param => CanChangeUser);
            UpdateCurrentUserCommand =
                new RelayCommand(param => UpdateCurrentUser(), param => IsLoggedIn);
            CloseUserSessionCommand =
                new RelayCommand(param => CloseUserSession(), param => CanChangeUser);

            ExportForecastCommand = new RelayCommand(param => ExportForecast(), param => HasSelectedForecast);
            ImportForecastCommand = new RelayCommand(param => ImportForecast(), param => IsLoggedIn);
            ExportForecastDataCommand = new RelayCommand(param => ExportForecastData(), param => IsLoggedIn);
            ImportForecastDataCommand = new RelayCommand(param => ImportForecastData(), param => IsLoggedIn);
            SalesImportCommand = new RelayCommand(param => ImportSalesData(), param => IsLoggedIn);
            EmployeeDetailsImportCommand = new RelayCommand(param => ImportEmployeeDetailsData(), param => IsLoggedIn);
            IntegrationActualImportCommand = new RelayCommand(param => IntegrationActualImport(), param => IsLoggedIn);
            CostImportCommand = new RelayCommand(param => ImportCostData(), param => IsLoggedIn);

            BrowseServerCommand = new RelayCommand(param => BrowseServer());
            BrowseDatabaseCommand = new RelayCommand(param => BrowseDatabase());
            UpdateDatabaseCommand = new RelayCommand(param => UpdateDatabase(), param => CanUpdateDatabase);

            PrintOTRCommand = new RelayCommand(param => PrintOTR(), param => IsLoggedIn);
        }
        #endregion // Constructor

        #region Single Forecast command methods

        /// <summary>
        /// The rename dialog is given a callback that applies the entered name through Rename(node,
        /// newName).
        /// </summary>
        void RenameForecast()
        {
            Node node = Node.GetNode(SelectedForecastNodeId);

            DialogFactory.ShowDialog(new RenameDialogViewModel(node, newName => Rename(node, newName), null));
        }

        // After Rename is completed, update forecast name everywhere
        internal void Rename(Node node, object newName)
        {
            // The dialog result arrives as object; the as-cast gives null when it is not a string.
            node.Name = newName as string;

            Renamed(node.Id);
        }

        /// <summary>
        /// Renames by id using a name made unique by DialogFactory, so the returned name can differ
        /// from the requested one. Open forecasts and the list are then refreshed through Renamed.
        /// </summary>
        public string Rename(int? nodeId, string name)
        {
            Node node = Node.GetNode(nodeId);
            node.Name = DialogFactory.GetUniqueName(node, name);
            Renamed(nodeId);
            return node.Name;
        }

        void NewForecast(NodeType forecastType)
        {
            // Check if there is an opened Forecast.
            // If there is, check data change, and criteria changed;
            // and prompt to save criteria or data first

            if (MainWindowViewModel.CanNewForecast(forecastType))
            {
                // Forecast opens the region picker in a 400 by 300 window, Consolidation opens the
                // consolidation dialog, and any other node type does nothing.
                switch (forecastType)
                {
                    case NodeType.Forecast:
                        {
                            DialogFactory.ShowDialogWindow(new SelectRegionViewModel(), 400, 300);
                            break;
                        }
                    case NodeType.Consolidation:
                        {
                            DialogFactory.ShowDialog(new NewConsolidationDialogViewModel());
                            break;
                        }
                }
            }
        }

        void PrintOTR()
        {
            DialogFactory.ShowDialog(new PrintOTRViewModel());
        }

        /// <summary>
        /// Both copy commands open SaveAsDialogViewModel with Copy as the callback and differ only
        /// in the trailing arguments and title. Copy reads from the dialog result whether values
        /// are kept.
        /// </summary>
        void CopyForecast()
        {
            Node node = Node.GetNode(SelectedForecastNodeId);

            if (MainWindowViewModel.CanNewForecast(node.NodeType))
            {
                DialogFactory.ShowDialog(new SaveAsDialogViewModel(node, newname => Copy(node, newname),
                    null, "", false, "Save As Forecast"));
            }
        }

        void CopyForecastNoValues()
        {
            Node node = Node.GetNode(SelectedForecastNodeId);

            if (MainWindowViewModel.CanNewForecast(node.NodeType))
            {
                DialogFactory.ShowDialog(new SaveAsDialogViewModel(node, newname => Copy(node, newname),
                    null, "Copy No Values", true, "Copy Forecast As", true));
            }
        }

        // After completed copying, refresh form list
        internal void Copy(Node node, object result)
        {
            // Splits the dialog result into the new name (Item1) and the copy-without-values flag
            // (Item2).
            var rez = SaveAsDialogViewModel.ResolveDialogResult(result);
            var newName = rez.Item1;
            var copyNoValues = rez.Item2;

            using (new WaitCursor())
            {
                // If the node is still importing, the copy waits under a splash screen and polls
                // every 500 ms until IsImporting turns false, so Importer.Copy starts only after
                // the import ends.
                if (node.IsImporting)
                {
                    using (new Splash("Please wait while Forecast is being saved...", 0))
                    {
                        while (node.IsImporting)
                            System.Threading.Thread.Sleep(500);
                    }
                }

                Importer.Copy(node.Id, newName, copyNoValues);
            }

            // Re-reads the forecast list so the new copy appears.
            OnPropertyChanged(() => ForecastList);
        }

        void BrowseServer()
        {
            DialogFactory.ShowDialog(new SelectSqlServerViewModel(this));
        }

        /// <summary>
        /// SelectDatabaseViewModel calls NewServer.Trim(), so the server is defaulted to the
        /// current one before browsing to keep it non-null.
        /// </summary>
        void BrowseDatabase()
        {
            // Server name cannot be empty
            if (NewServer == null || NewServer.Trim() == "")
                NewServer = CurrentServer;

            // Browse for exists or new Database Name
            DialogFactory.ShowDialog(new SelectDatabaseViewModel(this));
        }

        /// <summary>
        /// Opens the user dialog on the current user; the false argument is passed through as
        /// given.
        /// </summary>
        void UpdateCurrentUser()
        {
            DialogFactory.ShowDialog(new NewUserDialogViewModel(UserMaintenance.CurrentUser, false));
        }

        void CloseUserSession()
        {
            DialogFactory.ShowDialog(new UserCloseSessionViewModel());
        }

        void ChangeForecastGroup()
        {
            DialogFactory.ShowDialog(new AssignForecastDialogViewModel("Update Access to Forecast", SelectedForecastNodeId));
        }

        #endregion //Single Forecast command methods

        #region Forecast Maintenance Methods

        /// <summary>
        /// Toggles between log-out and the log-in dialog, then refreshes the button caption and the
        /// user-specific forecast list.
        /// </summary>
        void UserLogInLogOut()
        {
            if (IsLoggedIn)
                UserLogOut();
            else
                UserLogIn();

            OnPropertyChanged(() => CaptionLogInButton);
            OnPropertyChanged(() => ForecastList);
        }

        /// <summary>
        /// Passes this view model to the log-in dialog so that dialog can refresh it afterwards and
        /// switch its tab.
        /// </summary>
        public void UserLogIn()
        {
            // Must be checked before opening window
            if (IsLoggedIn)
                return;

            DialogFactory.ShowDialog(new UserLoginDialogViewModel(this));
        }

        public void UserMaintenanceTabClick()
        {
        }

        /// <summary>
        /// Log out the User - close all forecast and other functionalities within form list 
        /// or any of the forms
        /// </summary>
        public void UserLogOut()
        {
            // Any Forecast Opened? If yes, show message box
            if (MainWindowViewModel.MainWindowVM.HasSelectedForecast)
            {
                // Declining leaves the user logged in and every forecast open.
                if (DialogFactory.ShowMessageBoxYesNo("Are you sure you want to log out from Dalrilia? All Forecasts will be closed"))
                {
                    // Close all forecasts
                    MainWindowViewModel.MainWindowVM.CloseAllForecasts();

                    // Log out
                    UserMaintenance.UserLogOut();
                }
            }
            else
            {
                //Log out
                UserMaintenance.UserLogOut();
            }
        }

        /// <summary>
        /// Walks every forecast in the current user's list and skips consolidations. It
        /// recalculates budget records before system records, and the command is guarded by
        /// IsLoggedIn because ForecastList is null when logged out.
        /// </summary>
        protected void RecalcAllSystemRecords()
        {
            using (new WaitCursor())
            using (new Splash("Recalculating System Records"))
            {
                foreach (DataRowView row in ForecastList)
                {
                    // Column 0 of each list row is the node id, the same column
                    // SelectedForecastNodeId reads.
                    Node node = Node.GetNode((int)row.Row.ItemArray[0]);
                    if (!node.ForecastEntity.IsConsolidation)
                    {
                        node.ForecastEntity.CalculateAllBudgetRecords();
                        node.ForecastEntity.CalculateAllSystemRecords(true, true);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the recalculation, this visits consolidations too.
        /// </summary>
        protected void RefreshAllHotlinks()
        {
            using (new WaitCursor())
            using (new Splash("Refreshing Hotlinks..."))
            {
                foreach (DataRowView row in ForecastList)
                {
                    Node node = Node.GetNode((int)row.Row.ItemArray[0]);

                    node.ForecastEntity.RefreshAllHotlinks();
                }
            }
        }

        /// <summary>
        /// Deletion is refused if the selected id matches any open forecast; otherwise the user
        /// must confirm before the node tree is deleted and the list refetched.
        /// </summary>
        protected void DeleteForecast()
        {
            // An opened Forecast cannot be deleted
            foreach (ForecastViewModel forecastVM in MainWindowViewModel.MainWindowVM.OpenedForecastVMs)
            {
                if (SelectedForecastNodeId == forecastVM.Forecast.NodeId)
                {
                    DialogFactory.ShowMessageBoxOk("Cannot delete opened Forecast.", "Delete Forecast");
                    return;
                }
            }

            // Delete Forecast
            if (DialogFactory.ShowMessageBoxYesNo("Are you sure you want to delete this Forecast?", "Delete Forecast"))
            {
                using (new WaitCursor())
                {
                    Node node = Node.GetNode(SelectedForecastNodeId);
                    node.DeleteTree();
                }

                OnPropertyChanged(() => ForecastList);
            }
        }

        /// <summary>
        /// Any exception from the XML import is shown to the user instead of propagating.
        /// </summary>
        private void ImportForecast()
        {
            try
            {
                DialogFactory.ImportFromXml();
                return;
            }
            catch (Exception e)
            {
                Utilities.ShowException(e, "Error");
            }
        }

        private void ExportForecast()
        {
            // Exports the forecast identified by the selected row's node id.
            DialogFactory.ExportToXml(SelectedForecastNodeId);
        }

        private void ExportForecastData()
        {
            DialogFactory.ShowDialog(new ExportForecastDataViewModel());
        }

        private void ImportForecastData()
        {
            DialogFactory.ShowDialog(new ImportForecastDataViewModel());
        }

        private void ImportSalesData()
        {
            DialogFactory.ShowDialog(new SalesCostImportViewModel());
        }

        private void ImportEmployeeDetailsData()
        {
            DialogFactory.ShowDialog(new EmployeeDetailImportViewModel());
        }

        private void ImportCostData()
        {
            DialogFactory.ShowDialog(new CostImportViewModel());
        }

        private void IntegrationActualImport()
        {
            DialogFactory.ShowDialog(new IntegrationActualImportViewModel());
        }

        /// <summary>
        /// The order matters: log out, clear the entity, node, tree-root and database caches, then
        /// initialise the new connection, reload the tree and set up or drop the third-party views.
        /// Only after that are the fields cleared and the user asked to log in again. If any step
        /// throws, the error is shown and the fields and tab are left as they were, although
        /// earlier steps such as the log-out have already run.
        /// </summary>
        public void UpdateDatabase()
        {
            // Server name cannot be empty
            if (NewServer == null || NewServer.Trim() == "")
                NewServer = CurrentServer;

            try
            {
                using (new WaitCursor())
                {
                    // Log out first,
                    // Must be done first in case of InvalidOperationException for Updating the same database
                    UserMaintenance.UserLogOut();

                    // Remove all cached data
                    EntityFactory.ClearCache();
                    Node.ClearCache();
                    ForecastTreeRoot.ClearCache(); //This will help to clear the cached Current User, used in Support Administrator update DB
                    DalriliaDb.ClearCache(); //although above line reset CurrentUser but LastUserObject has been set here

                    // Update Database Connection
                    DalriliaDb.Init(new DatabaseDetails(NewServer, NewDatabase, SqlAuth, LogIn, Password), CreateNewDatabase);

                    // The node cache is cleared again right before LoadTree so the tree is loaded
                    // under the newly initialised connection.
                    Node.ClearCache();
                    Node.LoadTree(Node.ROOT, false);

                    // Create/Update MYOB Integration views, or drop views
                    if (SoftwareMaintenance.HasThirdPartyViews)
                        DalriliaDb.AddThirdPartyViews();
                    else
                        DalriliaDb.RemoveThirdPartyViews();

                    // Runs once the new connection and node tree are in place.
                    MainWindowViewModel.MainWindowVM.CheckApplicationVersion();
                }

                // Clear Fields
                NewServer = null;
                NewDatabase = null;
                CreateNewDatabase = false;

                // Reset Log in Parameters
                _sqlAuth = null;
                // Null rather than empty is what makes the SqlAuth, LogIn and Password getters
                // copy their values from the new connection on the next read.
                _logIn = null;
                _password = null;

                // These notifications make the view re-read the properties, which triggers that
                // reload.
                OnPropertyChanged(() => SqlAuth);
                OnPropertyChanged(() => LogIn);
                OnPropertyChanged(() => Password);

                // Activate Forecast Maintenance Tab
                SelectedTabIndex = 0;

                // Refresh Opened User in Forecast Maintenance Tab
                Refresh();

                // Log in again to the new Database
                UserLogIn();
            }
            catch (Exception e)
            {
                // Any failure during the reconnect is shown, and no new log-in is attempted.
                Utilities.ShowException(e, "Error");
            }
        }

        #endregion //Forecast Maintenance Methods

        #region Forecast Maintenance Event Handlers

        // Command handlers
        internal void Renamed(int? nodeId)
        {
            // Switch to Name everywhere without saving Forecasts
            foreach (ForecastViewModel forecastVM in MainWindowViewModel.MainWindowVM.OpenedForecastVMs)
            {
                // Open forecasts are matched by node id, and NameChanged lets each matching tab
                // show the new name without saving the forecast.
                if (forecastVM.Forecast.NodeId == nodeId)
                    forecastVM.NameChanged();
            }

            OnPropertyChanged(() => ForecastList);
        }

        /// <summary>
        /// Lets other code ask this dialog to refetch its forecast list.
        /// </summary>
        internal void ForecastListChanged()
        {
            OnPropertyChanged(() => ForecastList);
        }
        #endregion // Event Handlers
    }
    #endregion // SelectDatabaseForecastViewModel
}
