/*
 * Drives the dialog that creates a new forecast. The constructor creates the entity under the root
 * straight away, names it with a localized default, and sets the current user and that user's
 * first group as owners, so the dialog edits a live node. OK calculates it if it is not a
 * consolidation, then opens it and may copy its settings into the default template; Cancel deletes
 * it again.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System.Linq;

namespace Dalrilia.ViewModel
{
    public class NewForecastDialogViewModel : DialogViewModel
    {
        private Forecast _forecast;

        public override bool CanCancel
        {
            get { return true; }
        }

        public override bool CanOk
        {
            get { return true; }
        }

        public override string EnglishName
        {
            get { return Forecast.Name; }
        }

        protected virtual string DefaultNewForecastName
        {
            get { return "New Forecast"; }
        }

        protected virtual NodeType ForecastType
        {
            get { return NodeType.FORECAST; }
        }

        protected bool SaveAsDefault { get; set; }

        public override Forecast Forecast
        {
            get { return _forecast; }
        }

        public virtual ForecastDetailsViewModel ForecastDetailsVM
        {
            get
            {
                // A new details view model is built on each read; integration is editable unless
                // exactly one software integration type exists.
                return new ForecastDetailsViewModel(Forecast) { IsEnabledCountry = true,
                                                                IsEnabledCurrency = true,
                                                                IsEnabledNumberOfYears = true,
                                                                IsEnabledIntegration = SoftwareMaintenance.SoftwareIntegrationTypes.Count() != 1 };
            }
        }

        public RelayCommand UpdateCurrenciesCommand { get; private set; }

        public NewForecastDialogViewModel()
            : base(null)
        {
            _forecast = (Forecast)EntityFactory.CreateEntity(ForecastType, Node.ROOT);
            _forecast.Name = Localization.GetLocalizedLabel(DefaultNewForecastName);
            _forecast.Owner = UserMaintenance.CurrentUser.Guid;
            // Membership[0] is taken as the group, so the current user needs at least one
            // membership.
            _forecast.UserGroup = UserMaintenance.CurrentUser.Membership[0].UserGroup.Guid;
            UpdateCurrenciesCommand = new RelayCommand((object param) => { UpdateCurrencies(); });
        }

        public void UpdateCurrencies()
        {
            // Recalculation is switched off while currencies are edited; OK switches it back on
            // only for forecasts that are not consolidations.
            _forecast.RecalcAllowed = false;
            DialogFactory.ShowDialog(new CurrencyCollectionViewModel(_forecast.Settings.CurrencyCollection));
        }

        protected override void OnClosingOk()
        {
            if (!(_forecast is Consolidation))
            {
                _forecast.RecalcAllowed = true;
                // System records are calculated under a modal progress window before the forecast
                // is opened.
                MainWindowViewModel.DoWorkWithModal(progress => { _forecast.CalculateAllSystemRecords(); }, "Creating Forecast... \r\nPlease Wait.");
            }
            MainWindowViewModel.OpenForecast(Forecast.NodeId);
            // For a consolidation, once it is open and a budget view is selected, base forecasts
            // with differing currencies send the user to the currency settings.
            if (_forecast is Consolidation && MainWindowViewModel.MainWindowVM.SelectedBudgetVM != null)
            {
                if (((Consolidation)_forecast).IsCurrencyConvertionNeeded)
                {
                    DialogFactory.ShowMessageBoxOk("The base forecasts vary in currencies.\r\n Please set conversion rates to ensure correct values. \r\n The forecast will recalculate afterwards.");
                    DialogFactory.ShowDialogWindow(new SettingsDialogViewModel(_forecast, MainWindowViewModel.Settings_Currency),750,1100);
                }
            }
            // Properties are copied from the created forecast into the default template only when
            // SaveAsDefault is set.
            if (SaveAsDefault) ForecastTreeRoot.DefaultForecastTemplate.CopyProperties(Forecast);
        }

        protected override void OnClosingCancel()
        {
            Forecast.Delete();
        }

        protected override void OnNext()
        {
        }
    }
}
