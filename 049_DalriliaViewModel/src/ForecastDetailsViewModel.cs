/*
 * Exposes a forecast's general settings for editing. These include cycle and period frequencies,
 * number of years, names, start date, first data and daily cash-flow periods, currency, country
 * and integration type. Setters write straight to the forecast and then raise change notifications
 * for every list or index derived from that value. Some setters also cascade into other setters or
 * into the forecast view model, so changing one value can rebuild periods, labels and daily
 * cash-flow data.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Dalrilia.ViewModel
{
  public class ForecastDetailsViewModel : NodeViewModel<Forecast>
  {
    public virtual bool IsEnabledNumberOfYears { get; internal set; }
    public virtual bool IsEnabledCountry { get; internal set; }
    public virtual bool IsEnabledCurrency { get; internal set; }
    public virtual bool IsEnabledIntegration { get; internal set; }

    public RelayCommand UpdateCurrenciesCommand { get; private set; }

    public override Forecast Forecast { get { return ForecastEntity; } }
    public ObservableCollection<ObjectViewModel<Frequency>> ValidCycleFrequenciesVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<Frequency>, Frequency>(Frequency.ValidCycleFrequencies); } }
    /// <summary>
    /// Equal values are ignored. After a new cycle frequency is set, a period frequency that is no
    /// longer valid falls back to Monthly. The period list and first data period are then
    /// re-announced because they depend on both frequencies.
    /// </summary>
    public ObjectViewModel<Frequency> CycleFrequencyVM
    {
      get { return ViewModelFactory.GetViewModel<ObjectViewModel<Frequency>, Frequency>(Forecast.CycleFrequency); }
      set
      {
        if (Forecast.CycleFrequency == value.ModelObject)
          return;
        Forecast.CycleFrequency = value.ModelObject;
        if (!ValidPeriodFrequenciesVM.Contains(PeriodFrequencyVM))
          PeriodFrequencyVM = ViewModelFactory.GetViewModel<ObjectViewModel<Frequency>, Frequency>(Frequency.Monthly);
        OnPropertyChanged(() => CycleFrequencyVM);
        OnPropertyChanged(() => PeriodFrequencyVM);
        OnPropertyChanged(() => ValidPeriodFrequenciesVM);
        OnPropertyChanged(() => ValidPeriodsVM);
        OnPropertyChanged(() => FirstDataPeriodIndex);
      }
    }
    public ObservableCollection<ObjectViewModel<Frequency>> ValidPeriodFrequenciesVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<Frequency>, Frequency>(Frequency.ValidPeriodFrequencies); } }
    /// <summary>
    /// Equal values are ignored. A change re-announces the period list and the first data period,
    /// which depend on this frequency.
    /// </summary>
    public ObjectViewModel<Frequency> PeriodFrequencyVM
    {
      get { return ViewModelFactory.GetViewModel<ObjectViewModel<Frequency>, Frequency>(Forecast.PeriodFrequency); }
      set
      {
        if (Forecast.PeriodFrequency == value.ModelObject)
          return;
        Forecast.PeriodFrequency = value.ModelObject;
        OnPropertyChanged(() => PeriodFrequencyVM);
        OnPropertyChanged(() => ValidPeriodsVM);
        OnPropertyChanged(() => FirstDataPeriodIndex);
      }
    }
    /// <summary>
    /// Only the period list is re-announced, because the number of years changes which periods
    /// exist.
    /// </summary>
    public int NumberOfYears
    {
      get { return Forecast.NumberOfYears; }
      set
      {
        if (Forecast.NumberOfYears == value)
          return;
        Forecast.NumberOfYears = value;
        OnPropertyChanged(() => NumberOfYears);
        OnPropertyChanged(() => ValidPeriodsVM);
      }
    }

    /// <summary>
    /// Single quotes are removed, so a'b is stored as ab. A null value throws on Replace.
    /// </summary>
    public string CompanyName
    {
      get { return Forecast.CompanyName; }
      set
      {
        Forecast.CompanyName = value.Replace("'","");
      }
    }
    public string SubHeading
    {
      get { return Forecast.SubHeading; }
      set
      {
        Forecast.SubHeading = value.Replace("'", "");
      }
    }

    public bool UseMonthNumbersOnReports
    {
      get { return Forecast.UseMonthNumbersOnReports; }
      set
      {
        Forecast.UseMonthNumbersOnReports = value;
      }
    }

    /// <summary>
    /// Maps true to Thousands and false to Normal; any other stored base reads as false.
    /// </summary>
    public bool IsInputDataInThousands
    {
      get { return Forecast.InputDataBase == InputDataBase.Thousands; }
      set
      {
        Forecast.InputDataBase = value ? InputDataBase.Thousands : InputDataBase.Normal;
      }
    }

    /// <summary>
    /// Reads and writes the region collection directly and raises no change notification.
    /// </summary>
    public int SelectedCountryIndex
    {
      get { return ForecastTreeRoot.RegionCollection.SelectedIndex; }
      set { ForecastTreeRoot.RegionCollection.SelectedIndex = value; }
    }

    /// <summary>
    /// Equal dates are ignored. A consolidation that already references forecasts keeps its date
    /// and shows a message. Otherwise the new date re-announces the periods, refreshes labels, and
    /// resets the first data period.
    /// </summary>
    public virtual DateTime ForecastStartDate
    {
      get { return Forecast.ForecastStartDate; }
      set
      {
        if (Forecast.ForecastStartDate == value)
          return;
        if (Forecast is Consolidation && (Forecast as Consolidation).ReferencedForecasts.Count() != 0)
        {
          DialogFactory.ShowMessageBoxOk("Start date cannot be changed as forecasts have been added to the consolidation.", "Consolidation");
          return;
        }
        Forecast.ForecastStartDate = value;
        OnPropertyChanged(() => ForecastStartDate);
        OnPropertyChanged(() => ValidPeriodsVM);
        OnPropertyChanged(() => FirstDCPeriodIndex);
        ForecastVM.LabelsChanged();

        // The setter has no equality check, so colleagues receive two
        // ForecastFirstDataPeriodChanged messages, -1 and then 0, and end on period 0.
        FirstDataPeriodIndex = -1;
        FirstDataPeriodIndex = 0;
      }
    }

    /// <summary>
    /// Each set, even of the same value, broadcasts the new index through the mediator.
    /// </summary>
    public int FirstDataPeriodIndex
    {
      get { return Forecast.FirstDataPeriodIndex; }
      set
      {
        Forecast.FirstDataPeriodIndex = value;
        OnPropertyChanged(() => FirstDataPeriodIndex);
        Mediator.NotifyColleagues("ForecastFirstDataPeriodChanged", value);
      }
    }

    /// <summary>
    /// Setting the index also sets the daily cash-flow start date to that period's date, which
    /// triggers the refresh below.
    /// </summary>
    public virtual int FirstDCPeriodIndex
    {
      get { return Forecast.FirstDCPeriodIndex; }
      set
      {
        Forecast.FirstDCPeriodIndex = value;
        OnPropertyChanged(() => FirstDCPeriodIndex);
        DailyCashFlowStartDate = Forecast.GetDateOf(FirstDCPeriodIndex);
      }
    }

    /// <summary>
    /// Rebuilds the daily periods and drops any existing daily cash-flow view model, so it is
    /// rebuilt from the new start date.
    /// </summary>
    public virtual DateTime DailyCashFlowStartDate
    {
      get { return Forecast.DailyCashFlowStartDate; }
      set
      {
        Forecast.DailyCashFlowStartDate = value;
        ForecastVM.RefreshDailyPeriods();
        if (ForecastVM.DailyCashflowVM != null)
          ForecastVM.DailyCashflowVM = null;
      }
    }

    public ObservableCollection<ObjectViewModel<object>> ValidPeriodsVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<object>, object>(Forecast.Periods); } }
    public ObservableCollection<ObjectViewModel<Node>> ValidCountriesVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<Node>, Node>(ForecastTreeRoot.RegionCollection.Children); } }
    public ObservableCollection<ObjectViewModel<Node>> ValidLocalCurrenciesVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<Node>, Node>(Forecast.Settings.CurrencyCollection.Children); } }

    //Not Dependency Properties- Handled Manually
    public string SelectedCountryName { get { return ForecastTreeRoot.RegionCollection[ForecastTreeRoot.RegionCollection.SelectedIndex].Name; } set { } }
    /// <summary>
    /// Equal indexes are ignored. The change runs as modal work with a progress message. It sets
    /// the default on the forecast's collection and on a new collection built over the same node.
    /// </summary>
    public virtual int SelectedCurrencyIndex
    {
      get { return Forecast.Settings.CurrencyCollection.DefaultIndex; }
      set
      {
        if (Forecast.Settings.CurrencyCollection.DefaultIndex == value)
          return;
        MainWindowViewModel.DoWorkWithModal((progress) =>
        {
          Forecast.Settings.CurrencyCollection.DefaultIndex = value;
          var localCurrenciesCollection = new CurrencyCollection(Forecast.Settings.CurrencyCollection.Node);
          localCurrenciesCollection.DefaultIndex = value;
        },
        "Updating Forecast Properties... \r\nPlease Wait.");
      }
    }

    public ForecastDetailsViewModel(Forecast forecast) : base(forecast)
    {
      UpdateCurrenciesCommand = new RelayCommand(param => UpdateCurrencies());
    }

    /// <summary>
    /// Turns recalculation off on the forecast before opening the currency dialog over the
    /// forecast's currency collection.
    /// </summary>
    public void UpdateCurrencies()
    {
      Forecast.RecalcAllowed = false;
      DialogFactory.ShowDialog(new CurrencyCollectionViewModel(Forecast.Settings.CurrencyCollection));
    }

    public ObservableCollection<ObjectViewModel<SoftwareIntegrationType>> ValidSoftwareIntegrationTypesVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<SoftwareIntegrationType>, SoftwareIntegrationType>(Model.SoftwareMaintenance.SoftwareIntegrationTypes); } }
    /// <summary>
    /// The setter writes the type and raises no change notification.
    /// </summary>
    public ObjectViewModel<SoftwareIntegrationType> SoftwareIntegrationTypeVM
    {
      get { return ViewModelFactory.GetViewModel<ObjectViewModel<SoftwareIntegrationType>, SoftwareIntegrationType>(Forecast.SoftwareIntegrationType); }
      set
      {
        Forecast.SoftwareIntegrationType = value.ModelObject;
      }
    }
  }
}
