/*
 * Dialog for importing actuals into one or more standard forecasts of the current user. It lists
 * those forecasts as checkable rows and offers integration types, integration periods and the
 * periods of the checked forecast. Each row raises IsCheckedChanged when toggled, and the dialog
 * turns that into a change notice for ValidPeriodsVM so the period list is rebuilt. On OK the
 * selection is checked in a fixed order before BulkImportActualsIntegration receives the checked
 * forecasts, the integration type, the integration period and the period index.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Dalrilia.ViewModel
{
    public class IntegrationActualImportViewModel : DialogViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Thirteen integration period labels: the brought-forward balance followed by twelve
        /// monthly balances, offered through ValidIntegrationPeriodVM.
        /// </summary>
        private static readonly string[] IntegrationPeriods = {
      "BALANCE_BF", "BALANCE_MTH1","BALANCE_MTH2","BALANCE_MTH3","BALANCE_MTH4","BALANCE_MTH5","BALANCE_MTH6","BALANCE_MTH7","BALANCE_MTH8","BALANCE_MTH9","BALANCE_MTH10","BALANCE_MTH11","BALANCE_MTH12"
    };

        /// <summary>
        /// -1 means no period has been chosen; OnClosingOk refuses to import while it stays -1.
        /// </summary>
        int _selectedPeriodIndex = -1;
        public IntegrationActualImportViewModel()
            : base(null)
        {
            // The collection is created once and only cleared on refresh, so bindings keep
            // pointing at the same instance.
            ForecastListVM = new ObservableCollection<ActualForecastList>();
            RefreshForecastList();
        }

        public override string EnglishName
        {
            get { return "Actual Import"; }
        }

        public ObservableCollection<ActualForecastList> ForecastListVM { get; private set; }
        public void RefreshForecastList()
        {
            ForecastListVM.Clear();
            // Rows whose Type column is not "Standard" are skipped; the column casts throw if the
            // query returns other value types.
            var result = DalriliaDb.GetExportForecastList(UserMaintenance.CurrentUser.NodeId);

            for (int i = 0; i < result.Count; i++)
            {
                if ((string)(result[i]["Type"]) == "Standard")
                {
                    var actual = new ActualForecastList((string)result[i]["Name"], (int?)result[i]["NodeId"], (int)result[i]["CurrentActualsIndex"], (DateTime)result[i]["ForecastStartDate"]);
                    // The subscription lets a row's check toggle refresh the dialog's
                    // ValidPeriodsVM binding.
                    actual.IsCheckedChanged += new EventHandler(Forecast_IsCheckedChanged);
                    ForecastListVM.Add(actual);
                }
            }
        }

        private void Forecast_IsCheckedChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("ValidPeriodsVM");
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public ObservableCollection<ObjectViewModel<string>> ValidIntegrationPeriodVM
        {
            get
            {
                // A new collection is built on every read, so selection state is not kept inside
                // it.
                return ViewModelFactory.GetViewModels<ObjectViewModel<string>, string>(IntegrationPeriods);
            }
        }
        public int SelectedPeriodIndex
        {
            get
            {
                return _selectedPeriodIndex;
            }
            set
            {
                // The setter raises no change notification; the value is only read when OK is
                // pressed.
                if (_selectedPeriodIndex == value)
                    return;
                _selectedPeriodIndex = value;
            }
        }
        public ObservableCollection<ObjectViewModel<object>> ValidPeriodsVM
        {
            get
            {
                // Only the first checked row in list order counts: with rows A, B and C, where B
                // and C are checked, B's periods are listed. The getter returns null when nothing
                // is checked or when Code is null or not positive.
                var checkedForecast = ForecastListVM.Where(x => x.IsChecked).FirstOrDefault();
                if (checkedForecast != null)
                {
                    if (checkedForecast.Code > 0)
                    {
                        var forecast = (Forecast)Node.GetNode(checkedForecast.Code).ForecastEntity;
                        return ViewModelFactory.GetViewModels<ObjectViewModel<object>, object>(forecast.Periods);
                    }
                }
                return null;
            }
        }
        private ObjectViewModel<string> _selectedIntegrationPeriod;
        public ObjectViewModel<string> SelectedIntegrationPeriod
        {
            get
            {
                return _selectedIntegrationPeriod;
            }
            set
            {
                if (_selectedIntegrationPeriod == value)
                    return;
                _selectedIntegrationPeriod = value;
            }
        }
        public ObservableCollection<ObjectViewModel<SoftwareIntegrationType>> ValidSoftwareIntegrationTypesVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<SoftwareIntegrationType>, SoftwareIntegrationType>(SoftwareMaintenance.SoftwareIntegrationTypes);
            }
        }
        private SoftwareIntegrationType _selectedSoftwareIntegrationType;
        public ObjectViewModel<SoftwareIntegrationType> SoftwareIntegrationTypeVM
        {
            get
            {
                // The getter wraps the stored enum value, and the setter keeps only ModelObject,
                // so passing a null wrapper throws.
                return ViewModelFactory.GetViewModel<ObjectViewModel<SoftwareIntegrationType>, SoftwareIntegrationType>(_selectedSoftwareIntegrationType);
            }
            set
            {
                _selectedSoftwareIntegrationType = value.ModelObject;
            }
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnClosingOk()
        {
            // The integration type is checked first, before any forecast is touched.
            if (_selectedSoftwareIntegrationType == SoftwareIntegrationType.None)
            {
                DialogFactory.ShowMessageBoxOk("Please select an integration type before proceeding.", "Actuals Import");
                return;
            }
            List<ActualForecastList> checkedForecasts = ForecastListVM.Where(c => c.IsChecked).ToList();
            if (checkedForecasts.Count > 0)
            {
                // An ActualIndex of -1 marks a forecast whose actuals have not started. Those
                // forecasts are started here, ahead of the later checks, so they stay started even
                // if a later check stops the import.
                List<ActualForecastList> actualNotStarted = checkedForecasts.Where(x => x.ActualIndex == -1).ToList();
                if (actualNotStarted.Count > 0)
                {
                    foreach (ActualForecastList a in actualNotStarted)
                    {

                        var forecast = (Forecast)Node.GetNode(a.Code).ForecastEntity;
                        forecast.StartActuals();
                    }
                }
                // All checked forecasts must share one start date: two different start dates give
                // a distinct count of 2 and block the import.
                if (checkedForecasts.Select(f => f.forecastStartDate).Distinct().Count() != 1)
                {
                    DialogFactory.ShowMessageBoxOk("Select forecasts with same startDate.", "Actuals Import");
                    return;
                }
                List<ActualForecastList> invalidForecasts = new List<ActualForecastList>();
                foreach (var forecast in checkedForecasts)
                {
                    // Each forecast's own integration type is read from the model and must equal
                    // the chosen one; mismatches are reported by name, joined with ", ".
                    if (((Forecast)Node.GetNode(forecast.Code).ForecastEntity).SoftwareIntegrationType!=_selectedSoftwareIntegrationType)
                        invalidForecasts.Add(forecast);
                   
                }
                if (invalidForecasts.Count > 0)
                {
                    string invalidFnames = string.Join(", ", invalidForecasts.Select(f => f.Name));
                    DialogFactory.ShowMessageBoxOk("In these forecasts the integration is different from the selected integration" + Environment.NewLine + Environment.NewLine + invalidFnames, "Actuals Import");
                    return;
                }

                if (SelectedIntegrationPeriod == null)
                {
                    DialogFactory.ShowMessageBoxOk("Please select an Integration period before proceeding.", "Actuals Import");
                    return;
                }
                if (SelectedPeriodIndex == -1)
                {
                    DialogFactory.ShowMessageBoxOk("Please select a period to import before proceeding.", "Actuals Import");
                    return;
                }
                BulkImportActualsIntegration db = new BulkImportActualsIntegration();
                db.BukImportActuals(checkedForecasts, _selectedSoftwareIntegrationType, SelectedIntegrationPeriod, SelectedPeriodIndex);
                DialogFactory.ShowMessageBoxOk("Actual import completed.", "Actuals Import");
            }
            else
            {
                DialogFactory.ShowMessageBoxOk("Select forecasts to import the actuals.", "Actuals Import");
            }
        }

        protected override void OnNext()
        {
        }
    }
    /// <summary>
    /// One checkable row in the import list: Code holds the forecast's node id, ActualIndex its
    /// current actuals index, and forecastStartDate is used for the same-start-date check.
    /// </summary>
    public class ActualForecastList : DialogViewModel
    {
        public ActualForecastList(string FName, int? NodeId, int actualIndex, DateTime startDate) : base(null)
        {
            Code = NodeId;
            Name = FName;
            ActualIndex = actualIndex;
            forecastStartDate = startDate;
        }
        bool _IsChecked;

        public bool IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                // The setter notifies even when the value is unchanged, and it raises its own
                // property changes before the event that the parent dialog listens to.
                _IsChecked = value;
                OnPropertyChanged("IsChecked");
                OnPropertyChanged("ValidPeriodsVM");
                RaiseIsCheckedChanged();

            }
        }

        public int? Code { get; set; }
        public string Name { get; set; }
        public int ActualIndex { get; set; }
        public DateTime forecastStartDate { get; set; }

        public override string EnglishName
        {
            get
            {
                return string.Empty;
            }
        }

        protected override void OnClosingOk()
        {
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }

        public event EventHandler IsCheckedChanged;

        protected virtual void RaiseIsCheckedChanged()
        {
            // Copying the delegate to a local first means a handler removed during the call cannot
            // leave a null reference.
            var handler = IsCheckedChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }
    }
}
