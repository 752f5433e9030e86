using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Printing;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DataPresenter.ExcelExporter;
using Infragistics.Windows.Reporting;
using Infragistics.Windows.Controls;
using Infragistics.Windows.Editors;

namespace RallaVel
{
  /// <summary>
  /// Interaction logic for UserControlSLC.xaml
  /// </summary>
  /// <remarks>
  /// 1) Some things to think about.  When the user double-clicks a chip cell, and selects something,
  /// the bug is that the code doesn't re-enter the editor.  The Editor_EditModeEnding editor does fire however, but then the
  /// user moves the mouse off of the combo or presses escape, the value IS ACCEPTED IN THE DIALOG and in the datagrid
  /// but doesn't show or save to the ultimate data item or database.  The way the user can make
  /// this work is to pick the time again, and then select the same value.  This forces the record to
  /// make valid because the combo starts up again with the valid value that the user just set.  I don't know
  /// how to make the cell valid again and not make the user have to start the combo over again.  The battery duration is the
  /// first column that has the anomaly.  There may be others, but as of right now, there aren't any for the other columns.
  /// </remarks>
  internal partial class UserControlSLC : System.Windows.Controls.UserControl
  {
    public UserControlSLC()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Set on the first Loaded event so the handler wiring below runs once; Loaded can fire again
    /// when the control is re-parented or shown again, which would attach EditModeStarting a second
    /// time.
    /// </summary>
    bool _isloaded = false;

    /// <summary>
    /// Gets of sets DeviceType.  The device type uses the
    /// commands when button click.  It may not be possible
    /// any more, but use it when it is possible to use commands
    /// from Button.Click
    /// </summary>
    public pdevice_flash_header.EnumDeviceTypes DeviceType { get; set; } =
      pdevice_flash_header.EnumDeviceTypes.PLINK_SLC_LOOP_DEV_TYPE;

    public static RoutedCommand cmdAddDevice = new RoutedCommand();
    public static RoutedCommand cmdDeleteDevice = new System.Windows.Input.RoutedCommand();
    public static RoutedCommand cmdClassA = new System.Windows.Input.RoutedCommand();
    public static RoutedCommand cmdClassB = new System.Windows.Input.RoutedCommand();

    // These are column customizations based on created columns
    // so some sold options that the user might add aren't available either.
    public static RoutedCommand cmdGalriza = new System.Windows.Input.RoutedCommand();
    public static RoutedCommand cmdFenrevel = new System.Windows.Input.RoutedCommand();

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      if (_isloaded)
        return;
      _isloaded = true;

      // The context menu lives outside the control's visual tree, so it gets this control's name
      // scope to let names in the menu resolve against it.
      NameScope.SetNameScope(xamDataGrid1.ContextMenu, NameScope.GetNameScope(this));

      xamDataGrid1.EditModeStarting += new EventHandler<EditModeStartingEventArgs>(xamDataGrid1_EditModeStarting);
      PRISAVEXXamDataGrid.AddPrintPreviewCommandBindings(xamDataGrid1);

      // DataContext must already be a PDOPanel here; any other value leaves panel null and the
      // IsGen2Panel check below throws.
      PDOPanel panel = (DataContext as PDOPanel);
      (FindResource("DeviceAddressComparer") as DeviceAddressComparer).Panel = panel;
      // On panels that are not Gen 2 the Gen 2 column is collapsed rather than removed, so the
      // field still exists and the IsGen2 command handler can still look it up by name.
      if (!panel.IsGen2Panel)
      {
        xamDataGrid1.FieldLayouts[0].Fields[nameof(PDOflash_slc_loop.IsGen2)].Visibility = Visibility.Collapsed;
      }
    }

    // This should really be handled automatically by the XamComboEditor, but it doesn't respond when IsReadOnly is True.
    private void xamDataGrid1_EditModeStarting(object sender, EditModeStartingEventArgs e)
    {
      // Cancelling here stops a read-only combo from entering edit mode at all.
      if (e.Editor.IsReadOnly)
        e.Cancel = true;
    }

    private void xamDataGrid1_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
      var ss = e.OriginalSource as DependencyObject;
      // A right click on a cell that is not selected clears the old selection and selects that
      // cell, so context menu commands act on the clicked cell rather than on a previous
      // selection.
      CellValuePresenter r = (Infragistics.Windows.Utilities.GetAncestorFromType(ss, typeof(CellValuePresenter), false)) as CellValuePresenter;
      if ((!ReferenceEquals(r, null)) && (!r.IsSelected))
      {
        xamDataGrid1.ExecuteCommand(DataPresenterCommands.ClearAllSelected);
        xamDataGrid1.ActiveRecord = null;
        r.IsSelected = true;
        r.IsActive = true;
      }
    }

    /// <summary>
    /// Class A and Class B both route here; the menu's Boolean CommandParameter is the value
    /// written, true for Class A and false for Class B.
    /// </summary>
    private void cmdClassAExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      foreach (Cell cell in xamDataGrid1.SelectedItems.Cells)
      {
        if (cell.Field.Settings.EditorType == typeof(XamComboEditor))
        {
          try
          {
            // Cells already holding the requested value are skipped, so no edit is raised for
            // them.
            if (!(Equals(cell.Value, e.Parameter)))
            {
              var editor = CellValuePresenter.FromCell(cell).Editor;
              if ((editor.IsReadOnly == false) && (editor.IsEnabled == true))
              {
                // Only the FlagsClassABit column of slc loop records is changed, even when other
                // combo cells are part of the selection.
                if (cell.Field.Name == nameof(PDOflash_slc_loop.FlagsClassABit) &&
                  ((cell.Record.DataItem != null) &&
                  (cell.Record.DataItem is PDOflash_slc_loop)))
                {
                  cell.Value = e.Parameter;
                }
              }
            }
          }
          catch (Exception x)
          {
            // The inner exception is preferred because a setter failure reaching the cell usually
            // arrives wrapped; each failing cell shows its own message and the loop carries on.
            var exceptionTextBlock = x.InnerException ?? x;
            MessageBox.Show(exceptionTextBlock.Message);
          }
        }
      }
    }

    private void cmdClassBExecuted(object sender, ExecutedRoutedEventArgs e)
    {

    }

    /// <summary>
    /// Each selected Gen 2 cell is checked by CanSLCModelBeChanged before it is written; a
    /// non-empty message blocks only that record, and the remaining cells are still processed.
    /// </summary>
    private void cmdIsGen2Executed(object sender, ExecutedRoutedEventArgs e)
    {
      foreach (Cell cell in xamDataGrid1.SelectedItems.Cells)
      {
        if (cell.Field.Settings.EditorType == typeof(XamComboEditor))
        {
          try
          {
            if (!(Equals(cell.Value, e.Parameter)))
            {
              var editor = CellValuePresenter.FromCell(cell).Editor;
              if ((editor.IsReadOnly == false) && (editor.IsEnabled == true))
              {
                if (cell.Field.Name == nameof(PDOflash_slc_loop.IsGen2) &&
                  ((cell.Record.DataItem != null) &&
                  (cell.Record.DataItem is PDOflash_slc_loop)))
                {
                  var message = ((editor.DataContext as DataRecord).DataItem as PDOflash_slc_loop).CanSLCModelBeChanged();
                  if (!string.IsNullOrEmpty(message))
                  {
                    MessageBox.Show(message);
                    continue;
                  }
                  cell.Value = e.Parameter;
                }
              }
            }
          }
          catch (Exception x)
          {
            var exceptionTextBlock = x.InnerException ?? x;
            MessageBox.Show(exceptionTextBlock.Message);
          }
        }
      }
    }

    private void cmdAddDeviceExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      PDOPanel panel = (DataContext as PDOPanel);
      UserControlDevices.CommoncmdAddDeviceExecuted(xamDataGrid1, panel, DeviceType);
    }

    private void cmdDeleteDeviceExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      PDOPanel panel = (DataContext as PDOPanel);
      UserControlDevices.CommoncmdDeleteDeviceExecuted(xamDataGrid1, panel, true);
      // The view is refreshed after deletion so the grid drops the removed records.
      panel.CollectionViewSourceDeviceSLCLoop.View.Refresh();
    }

    private void cmdDeleteDeviceCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      if (!ReferenceEquals(xamDataGrid1, null))
      {
        // Delete is enabled only while something is selected; if the grid is not yet created,
        // CanExecute keeps its default of false.
        e.CanExecute = xamDataGrid1.SelectedItems.Count() > 0;
      }
    }

    private void xamDataGrid1_RecordUpdating(object sender, RecordUpdatingEventArgs e)
    {

    }

    private void xamDataGrid1_EditModeEnding(object sender, EditModeEndingEventArgs e)
    {

    }

    private void Editor_EditModeEndingIsGen2(object sender, Infragistics.Windows.Editors.Events.EditModeEndingEventArgs e)
    {
    }

    /// <summary>
    /// This handles the EditModeEnded event for the address
    /// </summary>
    private void Editor_EditModeEndedAddress(object sender, Infragistics.Windows.Editors.Events.EditModeEndedEventArgs e)
    {
      // The view is refreshed only for accepted edits, so the address sort comparer reorders the
      // rows after an address change and a cancelled edit does not trigger a re-sort.
      if (e.ChangesAccepted)
      {
        (this.DataContext as PDOPanel).CollectionViewSourceDeviceSLCLoop.View.Refresh();
      }
    }

    void comboAddressValueChanged(object sender, RoutedPropertyChangedEventArgs<System.Object> e)
    {
      var editor = e.OriginalSource as XamComboEditor;
      foreach (var item in (this.DataContext as PDOPanel).CollectionViewSourceDeviceSLCLoop.View.OfType<PDOflash_slc_loop>())
      {

      }
    }
    bool _lockoutComboValueChangedIsGen2 = false;

    /// <summary>
    /// This event fires twice when modifying the XamDataGrid.  The event causing the problem is the
    /// EditModeEnding event.
    /// 1) Modify the default FPA combo, then move the mouse.  Bug.
    /// 2) Modify the default FPA combo then move the mouse.  The event is fired and then in the while loop,
    /// each combo is cast.
    /// 3) Type escape while the combo is in edit mode, or press escape.
    /// 
    /// The way to get rid of the bug is to put the ValueChanged event in the combo editor.  Then
    /// it works as expected.
    /// </summary>
    void comboValueChangedIsGen2(object sender, RoutedPropertyChangedEventArgs<System.Object> e)
    {
      // This boolean is needed because after "EndEditMode" goes through, the combo box
      // gets reset to the previous value, which raises this event again.
      if (_lockoutComboValueChangedIsGen2)
      {
        // The flag is consumed by the one extra ValueChanged raised when the rejected value is
        // rolled back, so it only ever swallows a single event.
        _lockoutComboValueChangedIsGen2 = false;
        return;
      }

      // This first if statement prevents the user clicking without moving the mouse from triggering the
      // combobox
      if (!((sender as XamComboEditor).IsMouseCaptureWithin ||
        (sender as XamComboEditor).IsKeyboardFocusWithin))
      {
        // Value changes that come from binding or record refresh, not from the user, are ignored
        // so they cannot pop up a message.
        return;
      }

      var editor = e.OriginalSource as XamComboEditor;
      if (e.OldValue != e.NewValue)
      {
        var message = ((((editor.DataContext as DataRecord).DataItem as PDOflash_slc_loop).CanSLCModelBeChanged()));
        if (!string.IsNullOrEmpty(message))
        {
          MessageBox.Show(message);
          // The edit is ended without accepting it, which reverts the combo and raises the revert
          // event inside this call; the lockout flag is set first so that this event is the one ignored.
          _lockoutComboValueChangedIsGen2 = true;
          editor.EndEditMode(false, true);
        }
        else
          editor.EndEditMode(true, true);
      }
    }

    void comboValueChanged(object sender, RoutedPropertyChangedEventArgs<System.Object> e)
    {
      var editor = e.OriginalSource as XamComboEditor;
      if (editor.IsInEditMode == true)
      {
        // Committing and then restarting edit mode pushes the chosen value into the record at once
        // while leaving the cell editable.
        editor.EndEditMode(true, true);
        editor.StartEditMode();
      }
    }


    private void xamDataGrid1_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      PRISAVEXXamDataGrid.PRISAVEXXamDataGridPreviewMouseLeftButtonDown(sender, e);
    }

    private void nameKeyDown(object sender, KeyEventArgs e)
    {
      PRISAVEXXamDataGrid.NameKeyDown(sender, e);
    }

    private void xamDataGrid1_KeyDown(object sender, KeyEventArgs e)
    {
      PRISAVEXXamDataGrid.SharedKeyDown(sender, e);
    }
  }
}
