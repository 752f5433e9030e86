/*
 * Runs the forecast data export dialog. The constructor loads the current user's forecasts into a
 * checkable list. On OK, the checked forecasts, the chosen format and the budget type are turned
 * into queries for profit-and-loss detail data and for cash-flow data. Both results are written to
 * one Excel workbook in the user's Personal folder. The user can then open the file. The workbook
 * path is fixed on first read for the life of the view model.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Collections.ObjectModel;
using Infragistics.Documents.Excel;
using Dalrilia.Common;
using Dalrilia.Model;
using System.Diagnostics;

namespace Dalrilia.ViewModel
{
  public class ExportForecastDataViewModel : DialogViewModel
  {
    /// <summary>
    /// OnClosingOk casts the chosen format to int, and ExportForecastDataToExcel handles only the
    /// numbers 0, 1 and 2. Any other numeric value throws.
    /// </summary>
    public static DataExportFormat[] DataExportFormats =
    {
      DataExportFormat.Label,
      DataExportFormat.Number,
      DataExportFormat.Daily
    };

    public static DataExportBudgetType[] DataExportBudgetTypes =
    {
      DataExportBudgetType.Planning,
      DataExportBudgetType.Actuals
    };

    private DataExportFormat _dataExportFormat;
    private DataExportBudgetType _dataExportBudgetType;
    public override string EnglishName { get { return "Forecast Data Export"; } }
    public ObservableCollection<CheckCodeListViewModel> ForecastListVM { get; private set; }
    public ObservableCollection<ObjectViewModel<DataExportFormat>> DataExportFormatsVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<DataExportFormat>, DataExportFormat>(DataExportFormats); } }
    public ObjectViewModel<DataExportFormat> DataExportFormatVM { get { return ViewModelFactory.GetViewModel<ObjectViewModel<DataExportFormat>, DataExportFormat>(DataExportFormat); } set { DataExportFormat = value.ModelObject; } }

    public ObservableCollection<ObjectViewModel<DataExportBudgetType>> DataExportBudgetTypesVM { get { return ViewModelFactory.GetViewModels<ObjectViewModel<DataExportBudgetType>, DataExportBudgetType>(DataExportBudgetTypes); } }
    public ObjectViewModel<DataExportBudgetType> DataExportBudgetTypeVM { get { return ViewModelFactory.GetViewModel<ObjectViewModel<DataExportBudgetType>, DataExportBudgetType>(DataExportBudgetType); } set { DataExportBudgetType = value.ModelObject; } }
    public DataExportFormat DataExportFormat { get { return _dataExportFormat; } set { _dataExportFormat = value; } }
    public DataExportBudgetType DataExportBudgetType { get { return _dataExportBudgetType; } set { _dataExportBudgetType = value; } }

    private string _workBookPath;

    /// <summary>
    /// Named on first read from the four fastest-changing digits of the tick count, then kept, so
    /// loading, saving and opening use one file and each export gets a new one.
    /// </summary>
    public string WorkBookPath
    {
      get
      {
        if (_workBookPath == null)
        {
          // For example, a tick string ending in 5831 gives Export5831.xlsx.
          string ticks = DateTime.Now.Ticks.ToString();
          _workBookPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), string.Format("{0}{1}{2}", "Export", ticks.Substring(ticks.Length - 4, 4), ".xlsx"));
        }
        return _workBookPath;
      }
    }

    public bool IsExportAllYears { get; set; }

    private Period _selectedExportCycle;
    /// <summary>
    /// On first read with nothing set, this defaults to the forecast's first cycle period.
    /// </summary>
    public Period SelectedExportCycle
    {
      get
      {
        if (_selectedExportCycle == null)
          _selectedExportCycle = Forecast.CyclePeriods[0];
        return _selectedExportCycle;
      }
      set
      {
        _selectedExportCycle = value;
      }
    }

    /// <summary>
    /// Guards the reload-or-return step in Workbook.
    /// </summary>
    private object workBookLock = new object();
    /// <summary>
    /// Starts as an empty Excel 2007 workbook and is used only while no file exists at
    /// WorkBookPath.
    /// </summary>
    Workbook _workbook = new Workbook(WorkbookFormat.Excel2007);
    /// <summary>
    /// Each read reloads the workbook from disk when the file exists, so the workbook reflects the
    /// last saved export rather than earlier in-memory changes.
    /// </summary>
    public Workbook Workbook
    {
      get
      {
        lock (workBookLock)
        {
          if (new FileInfo(WorkBookPath).Exists)
            _workbook = Workbook.Load(WorkBookPath);
          return _workbook;
        }

      }
    }

    public ExportForecastDataViewModel() : base(null)
    {
      ForecastListVM = new ObservableCollection<CheckCodeListViewModel>();
      RefreshForecastList();
    }

    /// <summary>
    /// Clears the list before reloading, so repeated calls do not duplicate entries. Each row must
    /// supply Name, NodeId and CurrentActualsIndex, and every entry starts unchecked.
    /// </summary>
    public void RefreshForecastList()
    {
      ForecastListVM.Clear();
      var data = Dalrilia.DataAccessLayer.DalriliaDb.GetExportForecastList(UserMaintenance.CurrentUser.NodeId);
      for (int i = 0; i < data.Count; i++)
      {
        var cvm = new CheckCodeListViewModel((string)data[i]["Name"], (int?)data[i]["NodeId"], (int)data[i]["CurrentActualsIndex"], false);
        ForecastListVM.Add(cvm);
      }
    }

    public override bool ShowCancel { get { return true; } }

    /// <summary>
    /// A forecast counts as being in actuals when CurrentActualsIndex is above -1. With three
    /// forecasts checked and one at -1, an Actuals export shows the warning and still goes ahead.
    /// Each checked item needs a non-null Code.
    /// </summary>
    protected override void OnClosingOk()
    {
      var selectedExportFormat = (int)DataExportFormat;
      var selectedBudgetType = (DataExportBudgetType == DataExportBudgetType.Actuals) ? NodeType.Actuals : NodeType.Forecast;
      var selectedForecasts = (from c in ForecastListVM where c.IsChecked select c).ToList();
      var forecastIds = new  int[selectedForecasts.Count()];
      var allForecastsInActuals = (from c in selectedForecasts where c.CurrentActualsIndex > -1 select c).Count() == selectedForecasts.Count;

      for (int i = 0; i < forecastIds.Length; i++)
        forecastIds[i] = selectedForecasts[i].Code.Value;

      if (selectedBudgetType == NodeType.Actuals && !allForecastsInActuals)
        DialogFactory.ShowMessageBoxOk("You have selected a Budget Type of 'Actuals' but one or more selected forecasts are not in actuals", "Export Forecast Data");

      ExportForecastDataToExcel(selectedBudgetType, selectedExportFormat, forecastIds);
    }

    /// <summary>
    /// Both queries use the same format number, budget type and forecast ids; only the node type
    /// differs. ExcelUtil writes the two views into the workbook at WorkBookPath.
    /// </summary>
    protected void ExportForecastDataToExcel(NodeType selectedBudgetType, int selectedExportFormat, params int[] forecastIds)
    {
      DataView pnlData = new DataView();
      DataView cashFlowData = new DataView();
      switch (selectedExportFormat)
      {
        case 0:
          pnlData = Dalrilia.DataAccessLayer.DalriliaDb.GetForecastViewExportData(NodeType.PlanningPNLDetail, 0, selectedBudgetType, forecastIds);
          cashFlowData = Dalrilia.DataAccessLayer.DalriliaDb.GetForecastViewExportData(NodeType.PlanningCashFlow, 0, selectedBudgetType, forecastIds);
          break;
        case 1:
          pnlData = Dalrilia.DataAccessLayer.DalriliaDb.GetForecastViewExportData(NodeType.PlanningPNLDetail, 1, selectedBudgetType, forecastIds);
          cashFlowData = Dalrilia.DataAccessLayer.DalriliaDb.GetForecastViewExportData(NodeType.PlanningCashFlow, 1, selectedBudgetType, forecastIds);
          break;
        case 2:
          pnlData = Dalrilia.DataAccessLayer.DalriliaDb.GetForecastViewExportData(NodeType.PlanningPNLDetail, 2, selectedBudgetType, forecastIds);
          cashFlowData = Dalrilia.DataAccessLayer.DalriliaDb.GetForecastViewExportData(NodeType.PlanningCashFlow, 2, selectedBudgetType, forecastIds);
          break;
        default:
          throw new NotImplementedException("This format has not been implemented");
      }

      var exportUtil = new ExcelUtil();
      exportUtil.Export(Workbook, WorkBookPath, pnlData, cashFlowData);

      // The file is opened only if the user agrees and the export actually produced the file.
      if (DialogFactory.ShowMessageBoxYesNo("Export Completed\r\nDo you want to open the workbook?", "Export Completed"))
      {
        if (new FileInfo(WorkBookPath).Exists)
          Process.Start(WorkBookPath);
      }
    }

    /// <summary>
    /// Cancel and Next need no action in this dialog.
    /// </summary>
    protected override void OnClosingCancel()
    {

    }

    protected override void OnNext()
    {

    }
  }
}
