/*
 * Code-behind for a grid of marker types. It exposes the rows through ItemsSource and offers color
 * indices from 1 up to the number of brushes in MarkerTypeColorConverter.SolidColorBrushes. A
 * single press on a checkbox cell flips Exclude directly, and a double-click starts editing. Rows
 * are numbered in their headers as chart shortcuts.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataExplorer.Properties;

namespace DataExplorer.Markers;
/// <summary>
/// Interaction logic for MarkerTypesControl.xaml
/// </summary>
public partial class MarkerTypesControl : UserControl
{
  public MarkerTypesControl()
  {
    InitializeComponent();

    //putting upto axis line color index
    var colors = new List<int>();
    for (var i = 1; i <= MarkerTypeColorConverter.SolidColorBrushes.Count; i++)
    {
      colors.Add(i);
    }
    Colors = colors;
  }
  public static readonly DependencyProperty ItemsSourceProperty =
    DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(MarkerTypesControl),
    new UIPropertyMetadata(null));

  public IEnumerable ItemsSource
  {
    get => (IEnumerable)GetValue(ItemsSourceProperty);
    set => SetValue(ItemsSourceProperty, value);
  }

  public static readonly DependencyProperty ColorsProperty =
    DependencyProperty.Register("Colors", typeof(List<int>), typeof(MarkerTypesControl),
    new UIPropertyMetadata(null));

  public List<int> Colors
  {
    get => (List<int>)GetValue(ColorsProperty);
    set => SetValue(ColorsProperty, value);
  }

  private void dataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
  {
    ((DataGrid)sender).BeginEdit();
  }

  /// <summary>
  /// Template cells keep the default mouse handling, and other cells gain focus first. On checkbox
  /// cells, Exclude is toggled on an EditableMarkerTypeRow and the event is marked handled, so the
  /// grid does not process the press again.
  /// </summary>
  private void dataGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
  {
    if (sender is DataGridCell cell)
    {
      //take care of mouse down event when checkbox cell. Double click on title cannot edit inline
      if (cell.Column is DataGridTemplateColumn)
      {
        return;
      }

      if (!cell.IsFocused)
      {
        cell.Focus();
      }

      if (cell.Column is DataGridCheckBoxColumn)
      {
        if (cell.DataContext is EditableMarkerTypeRow row)
        {
          row.Exclude = !row.Exclude;
          e.Handled = true;
        }
      }
    }

  }

  private void dataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
  {
    // Only rows 0 to 9 show their index as the header. Row 10 and later get an empty header but
    // the same tooltip.
    var index = e.Row.GetIndex();
    var header = index > 9 ? string.Empty : index.ToString();
    e.Row.Header =
      new TextBlock
      {
        Text = header,
        FontWeight = System.Windows.FontWeights.Bold,
        ToolTip = Properties.Resources.Text_ShortcutInChart,
        Margin = new Thickness(3, 0, 0, 0)
      };
  }
}
