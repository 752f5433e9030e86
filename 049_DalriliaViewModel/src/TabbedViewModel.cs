/*
 * Splits a forecast's periods into tabs of one cycle, one year or the whole forecast, and tracks
 * which tab is selected. The viewbox choices come from the forecast's period frequency and its
 * number of years. The chosen viewbox sets the tab labels and the number of periods and cycles per
 * tab, and these give the start and end indexes of the slice that is shown. Changing the viewbox
 * or the tab raises notification for the dependent properties and calls SelectionChanged, which by
 * default asks the forecast view model to refresh its data tab.
 */
using Dalrilia.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Dalrilia.Model;
using Dalrilia.DataAccessLayer;

namespace Dalrilia.ViewModel
{
   public class TabbedViewModel : ForecastObjectViewModel
   {
      #region Fields (1) 
      /// <summary>
      /// Starts at -1, so SelectedTab returns null until a viewbox is chosen or an index is set;
      /// the SelectedIndex setter ignores negative values.
      /// </summary>
      protected int _selectedIndex = -1;

      #endregion Fields 

      #region Constructors (1) 

      public TabbedViewModel(Forecast forecast)
         : base(forecast)
      { }

      #endregion Constructors 

      #region Properties (12) 

     /// <summary>
     /// The order of yields matters, because the first type yielded becomes the default in
     /// SelectedViewboxTypeVM. A forecast that yields none of the three leaves
     /// SelectedViewboxTypeVM null.
     /// </summary>
     protected virtual IEnumerable<object> ValidViewboxTypes
     {
       get
       {
         if (Forecast.PeriodFrequency.IsMoreFrequentThan(Frequency.Monthly)) 
           yield return ViewboxType.Cycle;
         if (Forecast.PeriodFrequency.IsMoreFrequentThan(Frequency.Annually))
           yield return ViewboxType.Annual;
         if (Forecast.NumberOfYears > 1)
           yield return ViewboxType.All;
       }
     }

     public ObservableCollection<ObjectViewModel<object>>  ValidViewboxTypeVMs
     {
       // Rebuilt from ValidViewboxTypes on each read. SelectedViewboxTypeVM tests its cached item
       // against this collection with Contains, so a selection is kept only if the factory hands
       // back equal view models for the same values.
       get { return ViewModelFactory.GetViewModels<ObjectViewModel<object>, object>(ValidViewboxTypes); }
     }

     private ObjectViewModel<object> _selectedViewboxTypeVM;
     public ObjectViewModel<object> SelectedViewboxTypeVM
     {
       get
       {
         var items = this.ValidViewboxTypeVMs;
         // Falls back to the first valid type when nothing is chosen yet or when the cached choice
         // is no longer offered; this fallback raises no change notification.
         if (_selectedViewboxTypeVM == null || !items.Contains(_selectedViewboxTypeVM))
           _selectedViewboxTypeVM = (items.FirstOrDefault());
         return _selectedViewboxTypeVM;
       }
       set
       {
           if (_selectedViewboxTypeVM == value)
               return;
           _selectedViewboxTypeVM = value;
           OnPropertyChanged(()=> SelectedViewboxTypeVM);
           OnPropertyChanged(()=> TabLabelsVM);
         // A new viewbox changes the number of tabs, so the selection resets to the first tab. The
         // field is written directly, which skips the SelectedIndex setter and its RefreshAllViews
         // call.
         _selectedIndex = 0;
         OnPropertyChanged(() => SelectedIndex);
         OnPropertyChanged(() => SelectedTab);
         SelectionChanged();
       }
     }

      #region TabLabelVMs (5) 

      /// <summary>
      /// All gives a single localized label. Annual keeps every CyclesPerYear-th cycle period: with
      /// 12 cycles per year and 24 cycles, the labels come from cycles 0 and 12. Any other type
      /// gives one label per cycle.
      /// </summary>
      public virtual ObservableCollection<ObjectViewModel<object>> TabLabelsVM
      {
          get
          {
              if ((ViewboxType)SelectedViewboxTypeVM.ModelObject == ViewboxType.All)
                  return ViewModelFactory.GetViewModels<ObjectViewModel<object>, object>(Localization.GetLocalizedLabel("All"));

              if ((ViewboxType)SelectedViewboxTypeVM.ModelObject == ViewboxType.Annual)
                  {
                      return ViewModelFactory.GetViewModels<ObjectViewModel<object>, object>(Forecast.CyclePeriods.Where((c, i) => i % Forecast.CyclesPerYear == 0).Cast<object>());
                  }
              return ViewModelFactory.GetViewModels<ObjectViewModel<object>, object>(Forecast.CyclePeriods);
          }
      }

      #endregion TabLabelVMs 

      #region PeriodXXX (2) 

      /// <summary>
      /// First period on the selected tab. With 12 periods per tab and tab 2 selected, this is 24
      /// and PeriodEndIndex is 3*12-1 = 35.
      /// </summary>
      public int PeriodStartIndex
      {
         get { return SelectedIndex*PeriodsPerTab; }
      }

      public int PeriodEndIndex
      {
         get { return (SelectedIndex + 1)*PeriodsPerTab - 1; }
      }
      #endregion PeriodXXX 

      #region CycleXXX (2) 

      /// <summary>
      /// The same slicing counted in cycles: in Annual view with 4 cycles per year, tab 1 covers
      /// cycles 4 to 7.
      /// </summary>
      public int CycleStartIndex
      { get { return SelectedIndex * CyclesPerTab; } }

      public int CycleEndIndex
      { get { return (SelectedIndex + 1) * CyclesPerTab - 1; } }

      #endregion CycleXXX 

      #region PeriodsPerTab (1) 

      /// <summary>
      /// Tab size in periods. Any type other than Cycle or Annual uses the whole forecast, so its
      /// only tab spans every period.
      /// </summary>
      public virtual int PeriodsPerTab
     {
       get
       {
          switch ((ViewboxType)SelectedViewboxTypeVM.ModelObject)
         {
           case ViewboxType.Cycle: return Forecast.PeriodsPerCycle;
           case ViewboxType.Annual: return Forecast.PeriodsPerYear;
           default: break;
         }
         return Forecast.NumberOfPeriods;
       }
     }
      #endregion PeriodsPerTab 

      #region CyclesPerTab
      /// <summary>
      /// Tab size in cycles: Cycle view holds one cycle per tab, and All holds TotalCycles.
      /// </summary>
      public virtual int CyclesPerTab
     {
       get
       {
          switch ((ViewboxType)SelectedViewboxTypeVM.ModelObject)
         {
           case ViewboxType.Cycle: return 1;
           case ViewboxType.Annual:  return Forecast.CyclesPerYear;
           default: break;
         }
           return Forecast.TotalCycles;
       }
     }
      #endregion CyclesPerTab  

      #region SelectedIndex (1) 

      /// <summary>
      /// A real change notifies SelectedIndex and SelectedTab, reloads data through
      /// SelectionChanged and then asks the main window to refresh all views.
      /// </summary>
      public virtual int SelectedIndex
      {
          get { return _selectedIndex; }
          set
          {
              if (value < 0)
                  return;
              if (_selectedIndex == value)
                  return;
              _selectedIndex = value;
              OnPropertyChanged(() => SelectedIndex);
              OnPropertyChanged(() => SelectedTab);
              SelectionChanged();
              MainWindowViewModel.MainWindowVM.RefreshAllViews();
          }
      }
      #endregion SelectedIndex 

      #region SelectedTab (1) 

      public ObjectViewModel<object> SelectedTab
      {
         get 
         {
           // Covers both the -1 start value and an index left past the end of a shorter label
           // list.
           if (SelectedIndex < 0 || SelectedIndex >= TabLabelsVM.Count)
             return null;
           return TabLabelsVM[SelectedIndex]; 
         }
      }
      #endregion SelectedTab 
      #endregion Properties 

      #region Methods (4) 

      /// <summary>
      /// displayedIndex is relative to the selected tab, and adding PeriodStartIndex maps it into
      /// Forecast.Periods: index 0 on tab 2 with 12 periods per tab reads period 24.
      /// </summary>
      public string GetPeriodLabel(int displayedIndex)
      {
         return Forecast.Periods[PeriodStartIndex + displayedIndex].Label;
      }

      public string GetPeriodMonth(int displayedIndex)
      {
         // Returns the label text before the first space; a label without a space is returned
         // whole.
         return GetPeriodLabel(displayedIndex).Split(' ')[0]; 
      }


      /// <summary>
      /// Hook that runs after either the viewbox or the tab changes; the default reloads data.
      /// </summary>
      protected virtual void SelectionChanged()
      {
         RefreshData();
      }

      public virtual void RefreshData()
      {
         ForecastVM.DataTabChanged();
      }
      #endregion Methods 
   }
}
