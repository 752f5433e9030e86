using System.Windows.Controls;

namespace DataExplorer
{
  public class MyCheckBox : CheckBox
  {
    // Toggles between checked and unchecked; undetermined becomes unchecked
    protected override void OnToggle()
    {
      // Never enters the indeterminate state by clicking, unlike the base CheckBox.
      if (IsChecked == true)
        IsChecked = false;
      else if (IsChecked == false)
        IsChecked = true;
      else
        IsChecked = false;
    }
  }
}
