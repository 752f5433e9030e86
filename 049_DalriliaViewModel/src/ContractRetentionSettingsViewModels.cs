/*
 * Binds contract retention schemes to the settings screens. The collection view model exposes no
 * periods tab and no value list. Each item view model reads its scheme and bandings from the item
 * it wraps.
 */
using System.Collections.ObjectModel;
using Dalrilia.Model;
using Dalrilia.Common;

namespace Dalrilia.ViewModel
{
  public class ContractRetentionSchemeCollectionViewModel : CollectionViewModel<ContractRetentionScheme>
  {
    public ContractRetentionSchemeCollectionViewModel(ContractRetentionSchemeCollection collection) : base(collection) { }

    public override TabbedViewModel PeriodsTabbedVM { get { return null; } }

    /// <summary>
    /// Returns null for every selection; the index it reads plays no part in the result.
    /// </summary>
    public override ValueListViewModel SelectedItemValueListVM
    {
      get
      {
        var idx = SelectedItemIndex;
        return null;
      }
    }
  }

  public class ContractRetentionViewModel : CollectionItemViewModel<ContractRetentionScheme>
  {
    public ContractRetentionScheme Retention { get { return ForecastEntity; } }

    /// <summary>
    /// The view model for the scheme's retention banding, obtained through the factory.
    /// </summary>
    public BandingCollectionViewModel BandingsVM
    {
      get { return ViewModelFactory.GetNodeViewModel<BandingCollectionViewModel, Banding>(Retention.RetentionBanding); }
    }

    public override EntityCollection<ContractRetentionScheme> Collection { get { return Forecast.Settings.ContractRetentionSchemeCollection; } }

    public ContractRetentionViewModel (ContractRetentionScheme contract) : base(contract) { }

    /// <summary>
    /// Refreshes the banding child view model first, then the item itself.
    /// </summary>
    public override void Refresh()
    {
      BandingsVM.Refresh();
      base.Refresh();
    }

  }
}
