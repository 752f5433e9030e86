/*
 * Backs the combo editors declared in this dictionary: read-only editors are kept out of edit
 * mode, and a newly chosen value is accepted at once while editing goes on. A converter maps
 * booleans to list indexes.
 */
using System.Windows;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Editors.Events;

namespace RallaVel
{
  /// <summary>
  /// Interaction logic for DictionaryPoints.xaml
  /// </summary>
  public partial class DictionaryPoints : ResourceDictionary
  {
    private void Editor_EditModeStarting(object sender, EditModeStartingEventArgs e)
    {
      if ((sender as XamComboEditor).IsReadOnly)
      {
        e.Cancel = true;
        e.Handled = true;
      }
    }

    private void comboValueChanged(object sender, RoutedPropertyChangedEventArgs<System.Object> e)
    {
      var editor = e.OriginalSource as XamComboEditor;
      if (editor.IsInEditMode == true)
      {
        // Accepting ends the edit with the new value, and restarting edit mode leaves the combo
        // open for further changes.
        editor.EndEditMode(true, true);
        editor.StartEditMode();
      }
    }
  }

  internal class BoolToIndexConverter : System.Windows.Data.IValueConverter
  {
    public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Any nonzero index maps to true, so index 1 or 2 both give true and only 0 gives false.
      return ((int)value == 0) ? false : true;
    }

    public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return (bool)value ? 1 : 0;
    }
  }
}
