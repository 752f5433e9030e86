/*
 * Dialog code-behind for editing marker types, which expects a List<EditableMarkerTypeRow> as its
 * DataContext; the reset, import and export handlers do nothing otherwise. Reset and import copy
 * Description, Exclude and Color onto existing rows matched by ID, so rows are never added or
 * removed and unmatched IDs are ignored. Export converts rows with ToMarkerTypeRow and writes them
 * as a DataContract XML list, which import reads back. OK is allowed only while no element in the
 * logical tree reports a validation error.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using DataExplorer.DAL;
using DataExplorer.Properties;
using Path = System.IO.Path;

namespace DataExplorer.Markers;

/// <summary>
/// Interaction logic for MarkerTypesGridWindow.xaml
/// </summary>
public partial class MarkerTypesGridWindow : Window
{
  /// <summary>
  /// Export builds its suggested file name from this, so it needs to be set before export is used.
  /// </summary>
  public FileInfo Project 
  { 
    get => mProject;
    set => mProject = value;
  }
  
  private FileInfo mProject;
  public MarkerTypesGridWindow()
  {
    InitializeComponent();
    Loaded += Window_Loaded;
  }

  protected override void OnSourceInitialized(EventArgs e)
  {
    base.OnSourceInitialized(e);
    WpfUtilities.HideMinimizeAndMaximizeButtons(this);
  }

  private void cancel_Click(object sender, RoutedEventArgs e)
  {
    this.DialogResult = false;
  }

  private void closecommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
  {
    e.CanExecute = closecommandCanExecute(sender as DependencyObject);
  }

  /// <summary>
  /// Walks the logical tree recursively. All stops at the first child with an error, and an element
  /// without children passes if it has no error itself.
  /// </summary>
  private bool closecommandCanExecute(DependencyObject obj)
  {
    return
      !Validation.GetHasError(obj) &&
      LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(closecommandCanExecute);
  }

  private void closecommandExecuted(object sender, ExecutedRoutedEventArgs e)
  {
    this.DialogResult = true;
  }

  private void default_Click(object sender, RoutedEventArgs e)
  {
    if (DataContext is not List<EditableMarkerTypeRow> markerTypes)
    {
      return;
    }

    //update all. not reconstruct the entries. Because DataGridAutoGenerate pull the entire column from the header of the generated rows.
    //Currently maximum 10 rows only.
    foreach(var defau in Settings.Default.MarkerTypes)
    {
      // Default entries whose ID is absent from the grid are skipped.
      var found = (markerTypes).FirstOrDefault(x => x.ID == defau.ID);
      if (found != null)
      {
        found.Description = defau.Description;
        found.Exclude = defau.Exclude;
        found.Color = defau.Color;
      }
    }
  }

  private void Export_Click(object sender, RoutedEventArgs e)
  {
    if (DataContext is not List<EditableMarkerTypeRow> markerTypes)
    {
      return;
    }

    var dialog = new SaveFileDialog
    {
      Title = Properties.Resources.Text_ExportMarkerTypes,
      Filter = $@"*{".xml"}|*{ ".xml"}",
      FilterIndex = 1,
      FileName = Path.GetFileNameWithoutExtension(Project.Name)+" "+Properties.Resources.Text_MarkerTypes,
      OverwritePrompt = true
    };

    if (dialog.ShowDialog() == true)
    {
      try
      {
        // FileMode.Create truncates an existing file; the dialog's OverwritePrompt has already
        // asked before this point.
        using var fs = new FileStream(dialog.FileName, FileMode.Create);
        using var writer = new XmlTextWriter(fs, Encoding.UTF8) { Formatting = Formatting.Indented };
        writer.WriteStartDocument();

        var types = markerTypes.Select(x=>x.ToMarkerTypeRow()).ToList();
        var serializer = new DataContractSerializer(types.GetType());
        serializer.WriteObject(writer, types);

        writer.Close();
    }
      catch (Exception ex)
      {
        TaskDialog.ShowWarning(ex.Message, Properties.Resources.Text_ExportMarkerTypes, this);
      }
    }
  }

  private void Import_Click(object sender, RoutedEventArgs e)
  {
    if (DataContext is not List<EditableMarkerTypeRow> markerTypes)
    {
      return;
    }

    var dialog = new OpenFileDialog
    {
      Title = Properties.Resources.Text_ImportMarkerTypes,
      FileName = string.Empty,
      Filter = $@"*{".xml"}|*{ ".xml"}",
      FilterIndex = 1
    };

    if (dialog.ShowDialog() == true)
    {
      try
      {
        using var fs = new FileStream(dialog.FileName, FileMode.Open);
        // DTD processing is prohibited and no resolver is set, so the file cannot pull in external
        // entities.
        using var reader = new XmlTextReader(fs) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        // A file whose root is not a List<MarkerTypeRow> throws here and ends in the warning
        // dialog, before any row has been changed.
        var imported = (List<MarkerTypeRow>)new DataContractSerializer(typeof(List<MarkerTypeRow>)).ReadObject(reader);
        foreach (var row in imported)
        {
          var found = markerTypes.FirstOrDefault(x => x.ID == row.ID);
          if (found != null)
          {
            found.Description = row.Description;
            found.Exclude = row.Exclude;
            found.Color = row.Color;
          }
        }
      }
      catch (Exception ex)
      {
        TaskDialog.ShowWarning(ex.Message, Properties.Resources.Text_ImportMarkerTypes, this);
      }

    }
  }

  private void Window_Loaded(object sender, RoutedEventArgs e)
  {
    // Moves keyboard focus to the first focusable element once the window has loaded.
    this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
  }
}
