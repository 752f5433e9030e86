/*
 * Code-behind for an editable Infragistics grid whose DataContext is an ActualsEntryViewModel.
 * Top-level records use the master layout and nested records use the nested layout. Each
 * initialized layout gets a currency editor style built from the view model's format and mask.
 * When an edit ends with a changed value, that value divided by the row's Mul goes to
 * SetActualFromDialog. When the view model raises its update event, the grid walks its records
 * recursively and copies LocalCurrency from table rows with a matching NodePath.
 */
using Dalrilia.ViewModel;
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for GenericEntryView.xaml
    /// </summary>
    public partial class GenericEntryView : UserControl
    {
        /// <summary>
        /// Holds the first field layout to finish initializing; each later layout is passed
        /// together with it to ViewUtilities.InitFieldLayout.
        /// </summary>
        FieldLayout parent = null;
        /// <summary>
        /// Set in EditModeStarting and read in EditModeEnded, so the view model is called only when
        /// the value changed; starting must run before ending for the same cell.
        /// </summary>
        decimal editCellOldvalue;

        public GenericEntryView()
        {
            InitializeComponent();
            xamDataGrid1.AssigningFieldLayoutToItem += xamDataGrid1_AssigningFieldLayoutToItem;
        }

        private void xamDataGrid1_AssigningFieldLayoutToItem(object sender, AssigningFieldLayoutToItemEventArgs e)
        {
            // A record with no parent expandable field record is top level.
            if (e.ParentExpandableFieldRecord == null)
            {
                e.FieldLayout = xamDataGrid1.FieldLayouts["master"];
            }
            else
            {
                e.FieldLayout = xamDataGrid1.FieldLayouts["nested"];
            }
        }

        private void xamDataGrid_FieldLayoutInitialized(object sender, FieldLayoutInitializedEventArgs e)
        {
            if (parent == null)
            {
                parent = e.FieldLayout;
            }
            else
            {
                ViewUtilities.InitFieldLayout(parent, e.FieldLayout);
            }

            ActualsEntryViewModel viewModel = ((ActualsEntryViewModel)DataContext);

            Style cellStyle = new Style();

            Setter setterPropName = new Setter();
            setterPropName.Property = XamCurrencyEditor.FormatProperty;
            setterPropName.Value = viewModel.Format;
            cellStyle.TargetType = typeof(XamCurrencyEditor);
            cellStyle.Setters.Add(setterPropName);

            Setter setterPropName4 = new Setter();
            setterPropName4.Property = ContentControl.HorizontalContentAlignmentProperty;
            setterPropName4.Value = System.Windows.HorizontalAlignment.Right;
            cellStyle.TargetType = typeof(XamCurrencyEditor);
            cellStyle.Setters.Add(setterPropName4);

            Setter setterPropName2 = new Setter();
            setterPropName2.Property = XamMaskedEditor.MaskProperty;
            setterPropName2.Value = viewModel.Mask;
            cellStyle.TargetType = typeof(XamCurrencyEditor);
            cellStyle.Setters.Add(setterPropName2);

            // The style goes on fields from index 13 through the second-to-last; the first 13
            // fields and the last one keep their defaults. With 20 fields, indices 13 to 18 are
            // styled, and a layout of 14 or fewer fields gets none.
            for (int i = 13; i < e.FieldLayout.Fields.Count() - 1; i++)
            {
                e.FieldLayout.Fields[i].Settings.EditorStyle = cellStyle;
            }
        }

        private void xamDataGrid1_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ViewUtilities.InitNestingFields(xamDataGrid1);

            // A null context skips the subscription.
            if (DataContext != null)
            {
                ((ActualsEntryViewModel)DataContext).UpdateChildrenEventHandler += UpdateChildrenEventHandler;
            }
        }

        private void UpdateChildrenEventHandler(object sender, NotificationEventArgs e)
        {
            // Starts the recursive walk at the top-level records and scans the table from row 0.
            UpdateChildren(xamDataGrid1.Records, e.DataView.Table.Rows, 0);
        }

        private void xamDataGrid1_EditModeEnded(object sender, EditModeEndedEventArgs e)
        {
            bool goToNextCell;
            goToNextCell = Keyboard.IsKeyDown(Key.Return) || Keyboard.IsKeyDown(Key.Tab) ? true : false;

            ActualsEntryViewModel viewModel = ((ActualsEntryViewModel)DataContext);
            Cell idCell = e.Cell.Record.Cells["BudgetDataNodeId"];
            // A row with no node id is never sent to the view model.
            if (idCell.Value is System.DBNull)
                return;
            int? id = (int)idCell.Value;
            // isBase is true only when the edited field is LocalCurrency.
            bool isBase = (((FieldItem)e.Cell.Field).Name == "LocalCurrency") ? true : false;
            int mul = (int)e.Cell.Record.Cells["Mul"].Value;

            // An emptied cell counts as 0, so clearing a cell is treated as an edit to zero unless
            // the old value was also 0.
            if ((e.Cell.Value is System.DBNull))
                e.Cell.Value = 0;

            if (Convert.ToDecimal(e.Cell.Value) == editCellOldvalue)
                return;

            // The shown value is scaled back by the row's multiplier: 1500 in a row with Mul 1000
            // gives 1.5. A Mul of 0 makes the decimal division throw DivideByZeroException.
            decimal value = ((decimal)e.Cell.Value) / mul;

            // The time spent in SetActualFromDialog is written to the console.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            viewModel.SetActualFromDialog(id, isBase, value);
            stopWatch.Stop();
            Console.WriteLine("SetActualFromDialog" + stopWatch.Elapsed.ToString());

            stopWatch.Reset();
            stopWatch.Start();
            stopWatch.Stop();
            Console.WriteLine("UpdateChildren" + stopWatch.Elapsed.ToString());
        }

        private void xamDataGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter or Tab commits the edit, moves one row down, jumps to that record's last cell
            // and reopens editing, so entry continues row by row.
            if (e.Key == Key.Tab || e.Key == Key.Return)
            {
                // Finish editing the cell
                xamDataGrid1.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
                // Move selection
                xamDataGrid1.ExecuteCommand(DataPresenterCommands.CellBelow);
                // Move to last column
                xamDataGrid1.ExecuteCommand(DataPresenterCommands.CellLastInRecord);
                // Start editing the cell again
                xamDataGrid1.ExecuteCommand(DataPresenterCommands.StartEditMode);
            }
        }

        /// <summary>
        /// Walks the records depth-first. For each data record whose LocalCurrency cell is not
        /// empty, it copies LocalCurrency from the first row at or after index with the same
        /// NodePath, then refreshes the cell. Children are searched from index + 1, so at depth 2
        /// scanning starts at row 2.
        /// </summary>
        private void UpdateChildren(RecordCollectionBase records, DataRowCollection data, int index)
        {
            foreach (Record record in records)
            {
                if (record is DataRecord)
                {
                    CellCollection cellCollection = ((DataRecord)record).Cells;
                    Cell editCell = cellCollection["LocalCurrency"];

                    for (int i = index; i < data.Count; i++)
                    {
                        if (!(editCell.Value is System.DBNull) && (string)cellCollection["NodePath"].Value == (string)data[i]["NodePath"])
                        {
                            editCell.Value = data[i]["LocalCurrency"];
                            editCell.Record.RefreshCellValue(editCell.Field);
                            break;
                        }
                    }
                }
                // Runs for every record, including non-data records; dynamic lets any record type
                // that exposes ChildRecords be walked.
                UpdateChildren(((dynamic)record).ChildRecords, data, index + 1);
            }
        }

        private void editor_lostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void cell_GotFocus(object sender, RoutedEventArgs e)
        {
            // When focus lands on a cell other than LocalCurrency, it is pushed down to the next
            // element and the event is marked handled.
            if (((FieldItem)((CellValuePresenter)sender).Field).Name != "LocalCurrency")
            {
                TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Down);
                UIElement element = Keyboard.FocusedElement as UIElement;

                if (element != null)
                    element.MoveFocus(request);

                element = Keyboard.FocusedElement as UIElement;
                e.Handled = true;
            }          
        }

        private void xamDataGrid1_RecordActivated(object sender, RecordActivatedEventArgs e)
        {
            // Activating a record opens edit mode at once.
            xamDataGrid1.ExecuteCommand(DataPresenterCommands.StartEditMode);
        }

        private void xamDataGrid1_EditModeStarting(object sender, EditModeStartingEventArgs e)
        {
            // Only values strictly above 50000 open the editor; 50000 itself is cancelled.
            if ((int)e.Cell.Record.Cells["NodeType"].Value > 50000)//Only number node types can be edited
                e.Cancel = false;
            else
                e.Cancel = true;

            // An empty cell is stored as 0 so the snapshot below always converts; this runs even
            // when the edit was cancelled.
            if ((e.Cell.Value is System.DBNull))
                e.Cell.Value = 0;

            editCellOldvalue = Convert.ToDecimal(e.Cell.Value);
        }
    }
}
