using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;
using Infragistics.Windows.DataPresenter;
using Microsoft.Win32;
using DataExplorer.DAL;
using TordeZo.Media;
using Microsoft.WindowsAPICodePack.Shell;
using System.Runtime.Serialization;
using System.Data.Common;
using System.ComponentModel;
using System.IO;
using LightningChartLib.WPF.Charting;

namespace DataExplorer
  {
  public partial class MainView : System.Windows.Controls.UserControl, IDisposable
    {
#if DUPLICATE_MEMBER // a repeat: the fuller copy of GoBack is in MainView.ExportsAndLifetime.xaml.cs
    public event EventHandler GoBack
      {
        add { sk += value; }
        remove { sk -= value; }
      }
#endif
    
#if DUPLICATE_MEMBER // a repeat: the fuller copy of NotifyGoBack is in MainView.ExportsAndLifetime.xaml.cs
    protected void NotifyGoBack()
      {
        // The handler is copied once, so the null check and the call see the same invocation list.
        EventHandler temporary = sk;

        // Cleanup runs only when someone listens for GoBack. Without a listener the view stays as
        // it is.
        if ((null != temporary))
          {
            MainViewDataContext Context = DataContext as MainViewDataContext;
            if (null != Context)
              {
                CloseAudioMode(Context);
                Context.Close();
              }

            if (null != MyMediaElement)
              MyMediaElement.Close();

            if (null != _tabControl)
              {
                // The view is reset to the first tab and the charts view before the listeners are
                // told.
                _tabControl.SelectedIndex = 0;
                ChartsViewRadioButton.IsChecked = true;
              }

            temporary(this, new EventArgs());
          }
      }
#endif

    void HandleBackButtonClick(object sender, RoutedEventArgs e)
      {
        MainViewDataContext Context = DataContext as MainViewDataContext;
        if (null != Context)
          {
            // PlayCursorMarker is called only while the cursor is in audio mode. It runs before
            // the marker being edited is saved.
            if (Context.Cursor.AudioMode)
              PlayCursorMarker();

            SaveEditingMarker();
            // Layout 1 keeps only its first five field items and layout 2 its first four.
            // Everything after them is removed before leaving.
            while (ResultsViewGrid.FieldLayouts[1].FieldItems.Count > 5)
              ResultsViewGrid.FieldLayouts[1].FieldItems.RemoveAt(5);

            while (ResultsViewGrid.FieldLayouts[2].FieldItems.Count > 4)
              ResultsViewGrid.FieldLayouts[2].FieldItems.RemoveAt(4);
          }
        
        NotifyGoBack();
      }
    
    void MainView_Loaded(object sender, RoutedEventArgs e)
      {
        var W = Window.GetWindow(this);
        if (null == W)
          return;

        // Loaded can fire again when the view re-enters the tree. Removing first keeps a single
        // Closed subscription.
        W.Closed -= this.Window_Closed;
        W.Closed += this.Window_Closed;
      
        if (null == MyMediaElement)
          {
            // The player needs the window handle, which exists only once the view sits in a
            // window. That is why this runs in Loaded and not in the constructor.
            WindowInteropHelper hwnd = new WindowInteropHelper(W);
            playerPlay = new TordeZo.Media.MediaPlayer(hwnd.Handle, this.Dispatcher);
            
            playerPlay.MediaEndedEvent += new System.EventHandler(OnMediaEnded);
          }
      }
    
    private void Window_Closed(object sender, EventArgs e)
      {
        this.Dispose();
        MainViewDataContext Context = DataContext as MainViewDataContext;
        Context?.Close();

        if (null != MyMediaElement)
          MyMediaElement.Close();
      
      }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of Dispose is in MainView.ExportsAndLifetime.xaml.cs
    public void Dispose()
      {
        // All five charts are disposed together.
        MainChart.Dispose(); OverViewChart.Dispose(); AudioChart.Dispose(); SpectrogramChart.Dispose(); SpectrumChart.Dispose();
        GC.SuppressFinalize(this);
        GC.Collect();
      }
#endif
    
    void Context_DataLoaded(object sender, EventArgs e)
      {
        MainViewDataContext Context = DataContext as MainViewDataContext;
        if (null == Context)
          return;

        // Audio mode is closed on data load only while the view is shown.
        if (Visibility == Visibility.Visible)
          CloseAudioMode(Context);
      }

    void SaveButton_Click(object sender, RoutedEventArgs e)
      {
      MainViewDataContext Context = DataContext as MainViewDataContext;
      if (null == Context)
        return;

      SaveFileDialog dialog = new SaveFileDialog();
      dialog.Title = DataExplorer.Properties.Resources.Text_ExportMarkers;
      dialog.Filter = string.Format("*{0}|*{0}", ".xml");
      dialog.FilterIndex = 1;
      string InitialFilename = System.IO.Path.GetFileNameWithoutExtension(x0C.Name) + " " + DataExplorer.Properties.Resources.Text_Markers;
      dialog.FileName = InitialFilename;
      dialog.OverwritePrompt = true;
      bool? result = dialog.ShowDialog();

      if (true == result)
        {
        try
          {
          // FileMode.Create truncates an existing file, which the overwrite prompt has already
          // confirmed.
          using (System.IO.FileStream fs = new System.IO.FileStream(dialog.FileName, System.IO.FileMode.Create))
            {
            // embed UTF-8 encoding into XML document
            using (XmlTextWriter textWriter = new XmlTextWriter(fs, System.Text.Encoding.UTF8) { Formatting = Formatting.Indented })
              {
              textWriter.WriteStartDocument();
              textWriter.WriteStartElement("ExportedMarkers");

              // Each marker type is written once. Among markers sharing an iMarkerType, the first
              // one's type object is kept.
              List<MarkerTypeRow> markerTypes = Context.Markers.Select(item => item.Type).GroupBy(group => group.ID).Select(item => item.First()).ToList();
              DataContractSerializer DCSMarkerType = new DataContractSerializer(markerTypes.GetType());
              DCSMarkerType.WriteObject(textWriter, markerTypes);

              DataContractSerializer DCSMarker = new DataContractSerializer(Context.Markers.GetType());
              DCSMarker.WriteObject(textWriter, Context.Markers);

              textWriter.WriteEndElement();
              textWriter.Close();
              }
            }
          }
        catch (Exception ex)
          {
          TaskDialog.ShowWarning(ex.Message, DataExplorer.Properties.Resources.Text_ExportMarkers, null);
          }
        }
      }

    void LoadButton_Click(object sender, RoutedEventArgs e)
      {
      MainViewDataContext Context = DataContext as MainViewDataContext;
      if (null == Context)
        return;

      OpenFileDialog dialog = new OpenFileDialog();
      dialog.Title = DataExplorer.Properties.Resources.Text_ImportMarkers;
      dialog.FileName = string.Empty;
      dialog.Filter = string.Format("*{0}|*{0}", ".xml");
      dialog.FilterIndex = 1;
      bool? result = dialog.ShowDialog();

      if (true == result)
        {
        try
          {
          Mouse.OverrideCursor = Cursors.Wait;
          using (System.IO.FileStream fs = new System.IO.FileStream(dialog.FileName, System.IO.FileMode.Open))
            {
            using (XmlTextReader textReader = new XmlTextReader(fs) { DtdProcessing = DtdProcessing.Prohibit })
              {
              // Marker types are read before markers, the same order the export writes them. A
              // file with any other layout fails here and is reported as an error.
              textReader.ReadStartElement("ExportedMarkers");

              DataContractSerializer DCSMarkerTypes = new DataContractSerializer(typeof(List<MarkerTypeRow>));
              List<MarkerTypeRow> markerTypes = DCSMarkerTypes.ReadObject(textReader) as List<MarkerTypeRow>;

              DataContractSerializer DCSMarkers = new DataContractSerializer(Context.Markers.GetType());
              System.Collections.Generic.IList<MarkerRow> markers = DCSMarkers.ReadObject(textReader) as IList<MarkerRow>;

              foreach (var markerType in markerTypes)
                {
                // First throws when the file names a marker type unknown to the context. The
                // general catch reports that as an import error.
                MarkerTypeRow markerTypeFromDB = Context.MarkerTypes.First(match => match.iMarkerType == markerType.iMarkerType);
                // A differing type only conflicts if a current marker already uses it. All types
                // are checked before anything is copied, so a conflict leaves the markers
                // unchanged.
                if ((Context.Markers.Any(match => match.NewMarkerType == markerType.iMarkerType)) && ((markerTypeFromDB.Exclude != markerType.Exclude) || (markerTypeFromDB.Color != markerType.Color) || (markerTypeFromDB.Description != markerType.Description)))
                  throw new IncompatibleMarkerTypeException(DataExplorer.Properties.Resources.Error_ConflictWithExistingMarkerType, markerTypeFromDB, markerType);
                }

              // Audio mode is handled and the edited marker saved before the copy replaces the
              // marker data.
              if (Context.Cursor.AudioMode)
                PlayCursorMarker();

              SaveEditingMarker();
              Context.CopyMarkerTypes(markerTypes);
              Context.CopyMarkers(markers);

              NotifyMidsChange(Context, Context.MidsList);
              NotifyMarkersChange(Context);
              }
            }
          }
        catch (IncompatibleMarkerTypeException IMTEx)
          {
          Mouse.OverrideCursor = null;
          TaskDialog.Show(Application.Current.MainWindow, DataExplorer.Properties.Resources.Text_ImportMarkers, DataExplorer.Properties.Resources.Error_UnableToImportMarkers, IMTEx.Message, String.Empty, String.Empty, IMTEx, MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Stop, CustomDialogIcons.None);
          return;
          }
        catch (Exception ex)
          {
          Mouse.OverrideCursor = null;
          TaskDialog.ShowError(ex.Message, DataExplorer.Properties.Resources.Text_ImportMarkers, null);
          }
        finally
          {
          Mouse.OverrideCursor = null;
          }
        }
      }

    private void ExportAsNewProjectButton_Click(object sender, RoutedEventArgs e)
      {
      MainViewDataContext Context = DataContext as MainViewDataContext;
      if (null == Context)
        return;
      
      ExportAsNewProject(Context.StartDate, Context.EndDate);
      }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of ExportAsNewProject is in MainView.ExportsAndLifetime.xaml.cs
    public void ExportAsNewProject(DateTime _startDate, DateTime _endDate)
      {
      MainViewDataContext Context = DataContext as MainViewDataContext;
      if (null == Context)
        return;

      // Audio mode is handled, the player closed and the edited marker saved before the export
      // window reads the context.
      if (Context.Cursor.AudioMode)
        PlayCursorMarker();
      
      if (null != MyMediaElement)
        MyMediaElement.Close();

      SaveEditingMarker();
      
      ExportRegionWindow W = new ExportRegionWindow() { Owner = Application.Current.MainWindow };
      ExportRegionDataContext C = W.DataContext as ExportRegionDataContext;
      if (null == C)
        return;

      // The export window gets the full range limits and interval first. The proposed start and
      // end are set after them.
      C.SetMinMax(Context.FromRange, Context.ToRange, Context.Interval);
      C.StartDate = _startDate;
      C.EndDate = _endDate;

      C.SourceProjectName = System.IO.Path.GetFileNameWithoutExtension(x0C.Name);
      C.WorkingDirectory = x0C.DirectoryName;
      C.MainViewDataContext = Context;
      C.HasAudio = Context.HasAudio;
      // The view stays disabled while the modal export window is open and is re-enabled when it
      // returns.
      this.IsEnabled = false;
      W.ShowDialog();
      this.IsEnabled = true;
      }
#endif
    
    void MarkersGridExportAsNewProjectClick(object sender, RoutedEventArgs e)
      {
      MenuItem ClickedItem = sender as MenuItem;
      if (null == ClickedItem)
        return;

      MarkerRow CMarker = ClickedItem.DataContext as MarkerRow;
      if (null == CMarker)
        return;
      
      ExportAsNewProject(CMarker.StartDate, CMarker.EndDate);
      }
    
    void MinuteMenuItem_Click(object sender, RoutedEventArgs e)
      {
        MainViewDataContext Context = DataContext as MainViewDataContext;
        if (null == Context)
          return;

        DateTime ClickedDate = (DateTime)_mnuItemAuditInterval_ExportAsNewProject.Tag;
        TimeSpan ClickedSpan = new TimeSpan((long)Context.AuditInterval);
        // The range is the one audit interval that ends at the floored click time. For example, a
        // floored 10:00 with a 15 min interval gives 09:45 to 10:00. AuditInterval is taken as
        // ticks.
        DateTime start = ClickedDate.Trunc(ClickedSpan) - ClickedSpan;
        ExportAsNewProject(start, start + ClickedSpan);
      }

    private void Marker_ExportAsNewProjectMenuItem_Click(object sender, RoutedEventArgs e)
      {
        if (!(DataContext is MainViewDataContext))
          return;

        MarkerRow CMarker = (MarkerRow)_mnuItemFileMarker_ExportAsNewProject.Tag;
        ExportAsNewProject(CMarker.StartDate, CMarker.EndDate);
      }
    
    private void Button_Click(object sender, RoutedEventArgs e)
      {
        MainViewDataContext Context = DataContext as MainViewDataContext;
        if (null == Context)
          return;

        ExportLogToCsv(Context.StartDate, Context.EndDate);
      }
    
#if DUPLICATE_MEMBER // a repeat: the fuller copy of ExportLogToCsv is in MainView.ExportsAndLifetime.xaml.cs
    public void ExportLogToCsv(DateTime startDate, DateTime endDate)
      {
        MainViewDataContext Context = DataContext as MainViewDataContext;
        if (null == Context)
          return;

        // Log export is refused for intervals longer than one second.
        if (Context.Interval > TimeSpan.FromSeconds(1))
          {
            TaskDialog.ShowError(DataExplorer.Properties.Resources.Text_LogIntervalError, null, null);
            
            return;
          }

        // Same preparation as the project export: audio mode handled, player closed, edited marker
        // saved.
        if (Context.Cursor.AudioMode)
          PlayCursorMarker();
      
        if (null != MyMediaElement)
          MyMediaElement.Close();

        SaveEditingMarker();
      
        ExportLogToCsvWindow W = new ExportLogToCsvWindow() { Owner = Application.Current.MainWindow };
        ExportToCsvDataContext C = W.DataContext as ExportToCsvDataContext;
        if (null == C)
          return;

        C.Init(Context, System.IO.Path.GetFileNameWithoutExtension(x0C.Name));
        C.StartDate = startDate;
        C.EndDate = endDate;
        this.IsEnabled = false;
        W.ShowDialog();
        this.IsEnabled = true;
      }
#endif
    
    void MarkersGridExportLogToCsvClick(object sender, RoutedEventArgs e)
      {
      MenuItem ClickedItem = sender as MenuItem;
      if (null == ClickedItem)
        return;

      MarkerRow CMarker = ClickedItem.DataContext as MarkerRow;
      if (null == CMarker)
        return;

      ExportLogToCsv(CMarker.StartDate, CMarker.EndDate);
      }

    private void AuditExportLogToCsvMenuItemClick(object sender, RoutedEventArgs e)
      {
        MainViewDataContext Context = DataContext as MainViewDataContext;
        if (null == Context)
          return;

        DateTime ClickedDate = (DateTime)_mnuItemAuditInterval_ExportLogToCsv.Tag;
        TimeSpan ClickedSpan = new TimeSpan((long)Context.AuditInterval);
        // Same range rule as the minute menu: one audit interval ending at the floored click time.
        DateTime start = ClickedDate.Trunc(ClickedSpan) - ClickedSpan;
        ExportLogToCsv(start, start + ClickedSpan);
      }
    
    private void Marker_ExportToExcelMenuItem_Click(object sender, RoutedEventArgs e)
      {
        MainViewDataContext Context = DataContext as MainViewDataContext;
        if (null == Context)
          return;

        MarkerRow CMarker = (MarkerRow)_mnuItemFileMarker_ExportLogToCsv.Tag;
        ExportLogToCsv(CMarker.StartDate, CMarker.EndDate);
      }
    
    private LightningChart GetScrollingChart()
      {
      DependencyObject dependencyObject = Mouse.DirectlyOver as DependencyObject;
      try
      {
        // Run is a content element rather than a Visual, and VisualTreeHelper.GetParent throws on
        // it, so the walk stops there. The walk starts with the parent, so the element under the
        // mouse is never compared itself.
        while (dependencyObject != null && !(dependencyObject is Run))
        {
          dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
          if (MainChart.HasContent && MainChart.Content == dependencyObject)
            return MainChart;

          if (SpectrogramChart.HasContent && SpectrogramChart.Content == dependencyObject)
            return SpectrogramChart;

                    if (AudioChart.HasContent && AudioChart.Content == dependencyObject)
            return AudioChart;
        }
      }
      catch { }
      // Any failure during the walk, or no chart among the ancestors, yields null.
      return null;
      }
    
    /// <summary>
    /// FindResource throws if a key is absent. The null checks only cover a resource of another
    /// type or a source without a view.
    /// </summary>
    private void RefreshMidsInGrids()
      {
      (FindResource("CursorMids") as CollectionViewSource)?.View?.Refresh();
      (FindResource("ResultMids") as CollectionViewSource)?.View?.Refresh();
      }
    
#if DUPLICATE_MEMBER // a repeat: the fuller copy of ConvertForMarkersCalculationChange is in MainView.ExportsAndLifetime.xaml.cs
    public void ConvertForMarkersCalculationChange()
      {
      MainViewDataContext Context = DataContext as MainViewDataContext;
      if (null == Context)
        return;
        
      // The conversion is raised before the data is reloaded, so LoadData sees the new setting.
      Context.RaiseConvertForMarkersCalculation();
      LoadData(false);
      }
#endif
    
    internal static double RoundDown(double number)
      {
      return RoundNumber(number, -1);
      }

    internal static double RoundUp(double number)
      {
      return RoundNumber(number, 1);
      }

    static double RoundNumber(double number, int direction)
      {
      return (Math.Round(number / 10) * 10.0) + (10 * direction);
      }
    }
  }
