/*
 * Dialog view model for Sage 50 Accounts integration settings. Every editable property reads and
 * writes straight through to the integration settings of the forecast selected in the main window,
 * raising a change notification only when the value differs. The version list comes from the local
 * registry, and the chart-of-accounts list comes from Sage50AccountsWrapper using the stored data
 * path, credentials and version text. The period map is parsed from the comma-separated
 * DataFieldMap text when first requested and written back in the same format by SaveDataFieldMap.
 */
using System;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;
using System.Collections.ObjectModel;

namespace Dalrilia.ViewModel
{
    public class Sage50AccountsIntegrationViewModel : DialogViewModel, IIntegrationSettings
    {
        private ObservableCollection<SageLine50Version> _sage50Versions = new ObservableCollection<SageLine50Version>();
        private ObservableCollection<string> _chartsOfAccountsList = new ObservableCollection<string>();
        private ObservableCollection<IntegrationPeriodViewModel> _periodMap = new ObservableCollection<IntegrationPeriodViewModel>();
        public RelayCommand FolderSelectCommand { get; private set; }
        public RelayCommand CompanySelectCommand { get; private set; }
        public RelayCommand TestSage50ConnectionCommand { get; private set; }
        public RelayCommand GetChartOfAccountsCommand { get; private set; }

        /// <summary>
        /// This is resolved from the main window's selected forecast on every access, not from the
        /// settings passed to the constructor.
        /// </summary>
        public Forecast forecast => MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast;
        public int? ForecastNodeId => forecast.NodeId;

        /// <summary>
        /// The map is built lazily on first read. If DataFieldMap yields no usable entries,
        /// BuildMap runs again on every read.
        /// </summary>
        public ObservableCollection<IntegrationPeriodViewModel> PeriodMapCollection
        {
            get
            {
                if (_periodMap.Count == 0)
                {
                    BuildMap();
                }

                return _periodMap;
            }
            set
            {

            }
        }

        /// <summary>
        /// The getter returns the position of the stored ApplicationVersion in the version list,
        /// and it can also write that setting.
        /// </summary>
        public int SelectedSage50Version
        {
            get
            {
                var selectedIndex = -1;
                foreach (var version in Sage50AccountsVersions)
                {
                    selectedIndex++;
                    if (forecast.IntegrationSettings.ApplicationVersion == version.Text)
                    {
                        return selectedIndex;
                    }

                }

                // Getting here means no version matched. With versions present, the loop has left
                // the index at Count - 1. With an empty list the index is -1, and this branch
                // makes it 0.
                if ((selectedIndex == -1) && (Sage50AccountsVersions.Count >= 0))
                {
                    selectedIndex = Sage50AccountsVersions.Count;
                }

                // When no version matched, this stores the last version's text. For [v24, v25,
                // v26] with an unmatched stored value, the index is 2 and ApplicationVersion
                // becomes the v26 text.
                if (Sage50AccountsVersions.Count > 0)
                {
                    forecast.IntegrationSettings.ApplicationVersion = Sage50AccountsVersions.ToArray()[selectedIndex].Text;
                }

                return selectedIndex;
            }
            set
            {
                // The value is used as an array index, so it must lie between 0 and Count - 1.
                var newVersion = Sage50AccountsVersions.ToArray()[value];





                if (forecast.IntegrationSettings.ApplicationVersion == newVersion.Text) return;

                forecast.IntegrationSettings.ApplicationVersion = newVersion.Text;
                OnPropertyChanged(() => SelectedSage50Version);

            }
        }

        public bool CanSelectCompany
        {
            // True whenever the data-file location is anything but the empty string.
            get { return SelectedPath != ""; }
        }
        /// <summary>
        /// Stored in the settings' DbConnectionString field and passed to every wrapper call as the
        /// data path.
        /// </summary>
        public string AccDataPath
        {
            get { return forecast.IntegrationSettings.DbConnectionString; }
            set
            {
                if (forecast.IntegrationSettings.DbConnectionString == value) return;

                forecast.IntegrationSettings.DbConnectionString = value;
                OnPropertyChanged(() => AccDataPath);

            }
        }

        public string SelectedPath
        {
            get { return forecast.IntegrationSettings.DataFileLocation; }
            set
            {
                if (forecast.IntegrationSettings.DataFileLocation == value) return;

                forecast.IntegrationSettings.DataFileLocation = value;
                OnPropertyChanged(() => SelectedPath);

            }
        }

        public string UserName
        {
            get { return forecast.IntegrationSettings.Username; }
            set
            {
                if (forecast.IntegrationSettings.Username == value) return;

                forecast.IntegrationSettings.Username = value;
                OnPropertyChanged(() => UserName);

            }
        }

        public string UserPassword
        {
            get { return forecast.IntegrationSettings.Password; }
            set
            {
                if (forecast.IntegrationSettings.Password == value) return;

                forecast.IntegrationSettings.Password = value;
                OnPropertyChanged(() => UserPassword);

            }
        }

        /// <summary>
        /// The registry is read only when the list is empty, so a machine with no matching keys is
        /// rescanned on each access.
        /// </summary>
        public ObservableCollection<SageLine50Version> Sage50AccountsVersions
        {
            get
            {
                if (_sage50Versions.Count == 0)
                {
                    GetSage50AccountsVersions();
                }

                return _sage50Versions;
            }
            set
            {

            }
        }

        /// <summary>
        /// Loading is skipped while no data path is set. Otherwise the wrapper is queried whenever
        /// the list is empty.
        /// </summary>
        public ObservableCollection<string> ChartsOfAccountsList
        {
            get
            {
                if ((_chartsOfAccountsList.Count == 0) && (!string.IsNullOrEmpty(AccDataPath)))
                {
                    GetChartsOfAccountsList();
                }

                return _chartsOfAccountsList;
            }
            set
            {

            }
        }

        /// <summary>
        /// The index of the stored chart name in the list. When nothing matches, the loop leaves
        /// the index at the last position, so a list of 4 returns 3. An empty list returns -1.
        /// </summary>
        public int SelectedChartsOfAccounts
        {
            get
            {
                var selectedIndex = -1;

                foreach (var chart in ChartsOfAccountsList)
                {
                    selectedIndex++;
                    if (forecast.IntegrationSettings.SelectedChartOfAccounts == chart)
                    {
                        return selectedIndex;
                    }
                }

                return selectedIndex;
            }
            set
            {
                var newValue = ChartsOfAccountsList.ToArray()[value];

                if (forecast.IntegrationSettings.SelectedChartOfAccounts == newValue) return;

                forecast.IntegrationSettings.SelectedChartOfAccounts = newValue;
                OnPropertyChanged(() => SelectedChartsOfAccounts);

            }
        }

        public override string EnglishName => "Sage 50 Integration Settings";

        /// <summary>
        /// The four commands have no can-execute condition, so they are always enabled.
        /// </summary>
        public Sage50AccountsIntegrationViewModel(ForecastIntegrationSettings settings) : base(settings)
        {
            FolderSelectCommand = new RelayCommand(param => this.ShowFolderSelectDialog());
            TestSage50ConnectionCommand = new RelayCommand(param => this.TestSage50Connection());
            CompanySelectCommand = new RelayCommand(param => this.SelectCompany());
            GetChartOfAccountsCommand = new RelayCommand(param => this.GetChartsOfAccountsList());
        }

        public void TestSage50Connection()
        {


            if (Sage50AccountsWrapper.TestConnection(AccDataPath, UserName, UserPassword, forecast.IntegrationSettings.ApplicationVersion))
            {
                DialogFactory.ShowMessageBoxOk("Connection OK", "Sage 50 Accounts");
                return;
            }

            DialogFactory.ShowMessageBoxOk("Connection could not be established.\r\nPlease contact support.", "Sage 50 Accounts");

        }

        public void GetChartsOfAccountsList()
        {
            try
            {
                // The list is cleared before the wrapper call. If the call throws, the list stays
                // empty, or partly filled if the failure happens during enumeration.
                _chartsOfAccountsList.Clear();

                var chartsOfAccounts = Sage50AccountsWrapper.GetChartOfAccountsList(AccDataPath, UserName, UserPassword, forecast.IntegrationSettings.ApplicationVersion);

                foreach (var chart in chartsOfAccounts)
                {
                    _chartsOfAccountsList.Add(chart);

                }

                OnPropertyChanged(() => ChartsOfAccountsList);


            }
            catch (Exception ex)
            {
                // Any exception is reported to the user and not rethrown, so command callers never
                // see it.
                DialogFactory.ShowMessageBoxOk("There was an issue while trying to get the Chart of Accounts: " + ex.Message, "Could not get Chart of Accounts");
            }

        }

        /// <summary>
        /// Each period from the wrapper becomes a selectable StringViewModel, and one shared list
        /// is given to every row.
        /// </summary>
        private void BuildMap()
        {
            var periodsList = new ObservableCollection<StringViewModel>();

            foreach (var period in Sage50AccountsWrapper.IntegrationPeriods)
            {
                periodsList.Add(new StringViewModel(period, true));
            }

            // This reads the base-class Forecast, not the forecast property above. The text
            // "0:3,1:5," splits into "0:3", "1:5" and an empty item. The empty item has fewer than
            // two fields and is skipped.
            foreach (var item in Forecast.IntegrationSettings.DataFieldMap.Split(','))
            {
                var fields = item.Split(':');

                if (fields.Length > 1)
                {
                    // The second field becomes the first constructor argument and the first field
                    // the fourth. Convert.ToInt32 throws FormatException on non-numeric text.
                    _periodMap.Add(new IntegrationPeriodViewModel(Convert.ToInt32(fields[1]), this, periodsList, Convert.ToInt32(fields[0]), _periodMap));
                }
            }
        }

        /// <summary>
        /// Rows are numbered by position, not by the keys originally parsed. Two rows with selected
        /// periods 3 and 5 give "0:3,1:5,", with a trailing comma that BuildMap skips.
        /// </summary>
        public void SaveDataFieldMap()
        {
            var map = "";

            int index = 0;

            foreach (var period in _periodMap)
            {
                map += index.ToString() + ":" + period.SelectedPeriod.ToString() + ",";
                index++;
            }

            Forecast.IntegrationSettings.DataFieldMap = map;

        }

        /// <summary>
        /// The chosen folder becomes the data path used for connecting. Cancelling leaves it
        /// unchanged.
        /// </summary>
        public void SelectCompany()
        {
            var dialog = new System.Windows.Forms.FolderBrowserDialog();




            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.AccDataPath = dialog.SelectedPath;
            }
        }

        public void ShowFolderSelectDialog()
        {

            var useExisting = false;

            // The default install folder is offered only if it exists. Answering No falls through
            // to the folder browser.
            if (System.IO.Directory.Exists(Sage50AccountsWrapper.Default_Sage50_2016_BasePath))
            {
                useExisting = DialogFactory.ShowMessageBoxYesNo("Forecast 5 has detected that a Sage 50 Accounts Intallation exists in the following directory:\r\n" + Sage50AccountsWrapper.Default_Sage50_2016_BasePath + "\r\n\r\n Do you want to use this directory?", "Sage 50 Integration");
            }


            if (useExisting)
            {
                this.SelectedPath = Sage50AccountsWrapper.Default_Sage50_2016_BasePath;

                return;
            }

            var dialog = new System.Windows.Forms.FolderBrowserDialog();




            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.SelectedPath = dialog.SelectedPath;
            }
        }

        public void GetSage50AccountsVersions()
        {
            _sage50Versions.Clear();

            // This opens the 32-bit registry view of HKEY_LOCAL_MACHINE\Software. A missing key at
            // any level leaves the version list empty.
            var key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32).OpenSubKey("Software");



            if (key != null)
            {
                key = key.OpenSubKey("Sage");
                if (key != null)
                {
                    key = key.OpenSubKey("Line 50");
                    if (key != null)
                    {
                        foreach (string subkeyName in key.GetSubKeyNames())
                        {
                            double versionNumber;
                            if (double.TryParse(subkeyName, out versionNumber))
                            {
                                _sage50Versions.Add(new SageLine50Version() { Value = "SageLine50v" + (versionNumber).ToString(), Text = "Sage Line 50 v" + (versionNumber).ToString() });
                            }

                        }

                        // Errors from closing the key are swallowed.
                        try
                        {
                            key.Close();
                        }
                        catch
                        {

                        }

                    }
                }
            }
        }
        /// <summary>
        /// Setters write straight into the forecast's settings as values change, so closing does no
        /// further work here.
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


    }
}
