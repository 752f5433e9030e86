/*
 * Wraps report output as a bindable data view with refresh, export and print commands. The report
 * view model holds a report, a frequency and an optional period index. It builds the report's data
 * view lazily on first read and caches it until Refresh clears it and raises a change
 * notification. Variance reports replace the stored index with the main window's selected actuals
 * index when loading, exporting or printing.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
  public abstract class DataViewModel : ObjectViewModel<DataView>
  {
    /// <summary>
    /// Each command is wired to an abstract or virtual method, so subclasses only supply the
    /// behaviour.
    /// </summary>
    public DataViewModel(DataView dv) : base(dv)
    {
      RefreshCommand = new RelayCommand(param => Refresh());
      ExportCommand = new RelayCommand(param => Export());
      PrintCommand = new RelayCommand(param => Print());
    }

    public abstract DataView DataView { get; }

    public abstract void Export();
    public abstract void Print();

    public RelayCommand RefreshCommand { get; private set; }
    public RelayCommand ExportCommand { get; private set; }
    public RelayCommand PrintCommand { get; private set; }
  }

  public class ReportDataViewModel : DataViewModel
  {
    Frequency _frequency = null;
    int? _index = null;
    Report _report = null;
    DataView _dataView = null;

    public Report Report { get { return _report; } }

    public bool IsPnlChartReport { get { return _report is  ProfitAndLossChartsData; } }
    public bool IsCashFlowChartReport { get { return _report is CashFlowChartsData; } }
    public bool IsBalanceSheetChartReport { get { return _report is BalanceSheetChartsData; } }
    /// <summary>
    /// Any report that is not one of the three chart data types is treated as a grid.
    /// </summary>
    public bool IsGridReport { get { return !IsPnlChartReport && !IsCashFlowChartReport && !IsBalanceSheetChartReport; } }

    public Forecast Forecast { get { return _report.Forecast; } }
    public ForecastViewModel ForecastVM { get { return ViewModelFactory.GetForecastViewModel(_report); } }

    /// <summary>
    /// Returns "All" when the frequency is the forecast's cycle frequency or there is no index;
    /// otherwise, with index 2, it returns the label of the third cycle period.
    /// </summary>
    public override string Label
    {
      get
      {
        if (_frequency == Forecast.CycleFrequency || !_index.HasValue)
          return "All";
        return Forecast.CyclePeriods[_index.Value].Label;
      }
    }

    /// <summary>
    /// The trace line logs the stored index before a variance report swaps in the selected actuals
    /// index. Exceptions are traced and not rethrown, so a failed load returns whatever is cached,
    /// which may be null.
    /// </summary>
    public override DataView DataView
    {
      get
      {
        try
        {
          int? index = _index;
          TraceSwitchFactory.TraceWriteLineWithTime(TraceSwitchFactory.TraceSwitch.TraceInfo,
            $"Getting dataview : [{_frequency}{","}{index}{", true]"}");
          if (_report is VarianceReport)
            index = MainWindowViewModel.MainWindowVM.SelectedActualIndex;
          if (_dataView == null)
          {
            using (new WaitCursor())
            {
              _dataView = _report[_frequency, index, true];
            }
          }
          if (_dataView != null)
            TraceSwitchFactory.TraceWriteLineWithTime(TraceSwitchFactory.TraceSwitch.TraceInfo, "Return Dataview  : [" + _dataView.Table.Rows.Count + "]");
          else
            TraceSwitchFactory.TraceWriteLineWithTime(TraceSwitchFactory.TraceSwitch.TraceInfo, "Return Dataview  : [DATA VIEW IS NULL!]");
        }
        catch (Exception ex)
        {
          TraceSwitchFactory.TraceWriteLineWithTime(TraceSwitchFactory.TraceSwitch.TraceInfo, "Return Dataview ERROR :" + ex.StackTrace);
        }
        return _dataView;
      }
    }

    public string Format { get { return $"{Forecast.Format};-"; } }
    public string Mask { get { return Forecast.Mask; } }

    /// <summary>
    /// Passes null to the base, so the wrapped object is not set; the data comes from the DataView
    /// property.
    /// </summary>
    public ReportDataViewModel(Report report, Frequency frequency, int? index) : base(null)
    {
      _report = report;
      _frequency = frequency;
      _index = index;
    }

    /// <summary>
    /// Clearing the cache first makes the next read of DataView ask the report again.
    /// </summary>
    public override void Refresh()
    {
      _dataView = null;
      OnPropertyChanged(() => DataView);
    }

    public override void Export()
    {
      int? index = _index;
      if (_report is VarianceReport)
        index = MainWindowViewModel.MainWindowVM.SelectedActualIndex;
      using( new WaitCursor())
        Importer.Export(_report, _frequency, index);
    }

    /// <summary>
    /// Uses the same index rule and the same Importer.Export call as Export.
    /// </summary>
    public override void Print()
    {
      int? index = _index;
      if (_report is VarianceReport)
        index = MainWindowViewModel.MainWindowVM.SelectedActualIndex;
        using ( new WaitCursor())
        Importer.Export(_report, _frequency, index);
    }

    public override string ToString()
    {
      return Label;
    }

  }
}
