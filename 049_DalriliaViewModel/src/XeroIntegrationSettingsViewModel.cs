/*
 * Dialog view model for Xero integration settings. Plain fields read and write the forecast's
 * IntegrationSettings directly. Tenant and connection state comes from the IntegrationDB object of
 * the settings passed to the constructor. The commands follow a sequence: authenticate, then fetch
 * tokens (enabled only once authenticated), then fetch tenants (enabled only once a token exists),
 * then choose a tenant. Each step raises the flag that enables the next one. Closing with OK runs
 * a connection test and discards its result.
 */
using System;
using System.Collections.Generic;
using Dalrilia.Common;
using Dalrilia.Model;
using Xero.NetStandard.OAuth2.Models;

namespace Dalrilia.ViewModel
{
    public class XeroIntegrationSettingsViewModel : DialogViewModel, IIntegrationSettings
    {
        private ForecastIntegrationSettings _settings;
        public override string EnglishName => "Xero Integration Settings";

        public RelayCommand CertificateSelectCommand { get; private set; }
        public RelayCommand TestXeroConnectionCommand { get; private set; }
        public RelayCommand AuthenticateXeroCommand { get; private set; }
        public RelayCommand DisconnectXeroCommand { get; private set; }
        public RelayCommand GetXeroTokensCommand { get; private set; }
        public RelayCommand GetXeroTenantsCommand { get; private set; }
        public RelayCommand TenantSelectionChangedCommand { get; private set; }


        /// <summary>
        /// Stored in the DbConnectionString field, which here holds the path of a .pfx certificate
        /// file.
        /// </summary>
        public string CertificatePath
        {
            get { return Forecast.IntegrationSettings.DbConnectionString; }
            set
            {
                if (Forecast.IntegrationSettings.DbConnectionString == value) return;

                Forecast.IntegrationSettings.DbConnectionString = value;
                OnPropertyChanged(() => CertificatePath);

            }
        }

        public List<Tenant> Tenants
        {
            get
            {
                return _settings.IntegrationDB.Tenants;
            }
        }

        /// <summary>
        /// Key, secret and password are kept in the DataFileLocation, Username and Password fields
        /// of the shared settings.
        /// </summary>
        public string ConsumerKey
        {
            get { return Forecast.IntegrationSettings.DataFileLocation; }
            set
            {
                if (Forecast.IntegrationSettings.DataFileLocation == value) return;

                Forecast.IntegrationSettings.DataFileLocation = value;
                OnPropertyChanged(() => ConsumerKey);

            }
        }

        public string ConsumerSecret
        {
            get { return Forecast.IntegrationSettings.Username; }
            set
            {
                if (Forecast.IntegrationSettings.Username == value) return;

                Forecast.IntegrationSettings.Username = value;
                OnPropertyChanged(() => ConsumerSecret);

            }
        }

        public string CertificatePassword
        {
            get { return Forecast.IntegrationSettings.Password; }
            set
            {
                if (Forecast.IntegrationSettings.Password == value) return;

                Forecast.IntegrationSettings.Password = value;
                OnPropertyChanged(() => CertificatePassword);

            }
        }

        public bool IncludeTrackingCodes
        {
            get { return Forecast.IntegrationSettings.IncludeTrackingCodes; }
            set
            {
                if (Forecast.IntegrationSettings.IncludeTrackingCodes == value) return;

                Forecast.IntegrationSettings.IncludeTrackingCodes = value;
                OnPropertyChanged(() => IncludeTrackingCodes);

            }
        }

        public bool includeTrackingCategories2
        {
            get { return Forecast.IntegrationSettings.includeTrackingCategories2; }
            set
            {
                if (Forecast.IntegrationSettings.includeTrackingCategories2 == value) return;

                Forecast.IntegrationSettings.includeTrackingCategories2 = value;
                OnPropertyChanged(() => includeTrackingCategories2);

            }
        }

        /// <summary>
        /// A null stored value reads as false. Setting false while the value is null still stores
        /// false and raises a notification, because null differs from false.
        /// </summary>
        public bool IncludeAllAccounts
        {
            get { return Forecast.IntegrationSettings.IncludeAllAccounts.GetValueOrDefault(); }
            set
            {
                if (Forecast.IntegrationSettings.IncludeAllAccounts == value) return;

                Forecast.IntegrationSettings.IncludeAllAccounts = value;
                OnPropertyChanged(() => IncludeAllAccounts);

            }
        }
        public XeroIntegrationSettingsViewModel(ForecastIntegrationSettings settings) : base(settings)
        {

            this.TestXeroConnectionCommand = new RelayCommand(param => this.TestConnection());
            this.AuthenticateXeroCommand = new RelayCommand(param => this.AutheticateXero());
            this.DisconnectXeroCommand = new RelayCommand(param => this.DisconnectTenant());
            // The second lambda is the can-execute test, so fetching tokens is only possible after
            // authentication.
            this.GetXeroTokensCommand = new RelayCommand(param => this.GetXeroTokens(), param => this.isAuthenticated);
            this.GetXeroTenantsCommand = new RelayCommand(param => this.GetXeroTenants(), param => this.IsTokenAvailable);
            this.TenantSelectionChangedCommand = new RelayCommand(param => this.TenantSelectionChanged());
            // _settings must be assigned before the tenant check below, which reads it.
            this._settings = settings;

                               
            // When a tenant was already chosen, the connections are reloaded on open so the tenant
            // list and loaded flag are ready for binding.
            if (_settings.IntegrationDB.SelectedTenant != null)
            {
                GetXeroTenants();
                OnPropertyChanged(() => this.IsTenantLoaded);
            }
        
        }

        protected override void OnClosingCancel()
        {
           
        }

        protected override void OnClosingOk()
        {
            var err = "";

            // The error text and the boolean result are both ignored, so a failed test does not
            // stop the dialog from closing.
            _settings.IntegrationDB.TestConnection(ref err);           
        }

        protected override void OnNext()
        {
         
        }

        public Tenant SelectedTenant
        {
            get
            {
                return _settings.IntegrationDB.SelectedTenant;
            }
            set
            {
                // Null, or the tenant already selected, causes no change, but the notification is
                // raised in every case.
                if (SelectedTenant != value && value != null)
                {
                    _settings.IntegrationDB.SetSelectedTenants(value);
                }

                OnPropertyChanged(() => SelectedTenant);
            }
        }

        public string SelectedTenantID
        {
            get
            {
                // With no tenant selected, this returns the text of the default Guid.
                var tenantId = default(System.Guid).ToString();

                if (_settings.IntegrationDB.SelectedTenant != null)
                {
                    tenantId = _settings.IntegrationDB.SelectedTenant.TenantId.ToString();
                }

                return tenantId;
            }
            set 
            {
                // Every tenant whose ID text equals the value is selected in turn. An unknown ID
                // leaves the selection unchanged.
                foreach (Tenant tenant in Tenants)
                {
                    if (tenant.TenantId.ToString() == value)
                    {
                        _settings.IntegrationDB.SetSelectedTenants(tenant);
                    }
                }
                OnPropertyChanged(() => SelectedTenantID);
            }
        }


        public bool isAuthenticated
        {
            get 
            {
               return _settings.IntegrationDB.IsAuthenitcated;
            }            
        }

        public bool IsTokenAvailable
        {
            get 
            {
                return _settings.IntegrationDB.IsTokenAvailable;
            }
        }
        public bool IsTenantLoaded
        {
            get 
            {            
                   return _settings.IntegrationDB.IsTenantLoaded;             
            }
        }
        private void GetXeroTenants()
        {
            _settings.IntegrationDB.GetConnections();

            OnPropertyChanged(()=> IsTenantLoaded);
            OnPropertyChanged(()=> Tenants);
                                                                                
        }

        /// <summary>
        /// Re-applies the current selection to IntegrationDB, for use when a bound control reports
        /// a change.
        /// </summary>
        private void TenantSelectionChanged()
        {
            _settings.IntegrationDB.SetSelectedTenants(SelectedTenant);
        }

        
        private void GetXeroTokens()
        {
            _settings.IntegrationDB.GetTokens();

            // Raising IsTokenAvailable lets the tenant-fetch command re-evaluate whether it is
            // enabled.
            OnPropertyChanged(() => this.IsTokenAvailable);
        }
        private void AutheticateXero()
        {            
            // The forecast is passed along with the request. Raising isAuthenticated re-enables
            // the token command.
            _settings.IntegrationDB.GetAuthenticated(this.Forecast);

            OnPropertyChanged(() => this.isAuthenticated);
                        
        }
        private void DisconnectTenant()
        {            
            _settings.IntegrationDB.DisconnectConnecitons();
                        
        }


        public void ShowFolderSelectDialog()
        {


            // Lets the user pick a .pfx file, starting in the Personal (Documents) folder, and
            // stores its path as CertificatePath. Cancelling changes nothing.
            var dialog = new System.Windows.Forms.OpenFileDialog();

            dialog.Filter = "Personal Information Exchange files (*.pfx)|*.pfx";
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.CertificatePath = dialog.FileName;
            }

        }
        private void TestConnection()
        {
            
            var err = "";

            if (_settings.IntegrationDB.TestConnection(ref err))
            {
                DialogFactory.ShowMessageBoxOk("Connection OK", "Xero Integration");
                return;
            }


            // On failure the error text filled in by IntegrationDB is shown under the generic
            // message.
            DialogFactory.ShowMessageBoxOk("Connection could not be established.\r\nPlease contact support.\r\n" + err, "Xero Integration");        
        }

        public void SaveDataFieldMap()
        {
        }
    }



}
