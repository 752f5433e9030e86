using System.Collections.Generic;
using Infragistics.Windows.DataPresenter;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Visibility of a column in the grid's default view.
    /// </summary>
    public enum FieldVisibility
    {
        Visible,
        HiddenInDefaultView
    }

    /// <summary>
    /// A column as the grid first defines it (its default view).
    /// </summary>
    public class PFXDataGridField
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public FieldVisibility Visibile { get; set; }
    }

    /// <summary>
    /// The default columns of one field layout.
    /// </summary>
    public class PFXDataGridFieldLayouts
    {
        public PFXDataGridFieldLayouts()
        {
            FieldCollection = new List<PFXDataGridField>();
        }

        public List<PFXDataGridField> FieldCollection { get; set; }
    }

    /// <summary>
    /// The product's data grid: default and static columns for the column chooser, a
    /// column-selection event, and in-place errors on records.
    /// </summary>
    public class PFXDataGrid : XamDataGrid
    {
        public PFXDataGrid()
        {
            DefaultColumns = new List<string>();
            StaticColumns = new List<string>();
            AllColumnDefualtIndex = new Dictionary<string, int>();
            FaultRecordsCollection = new List<FaultRecords>();
        }

        /// <summary>
        /// Whether exported cell texts that Excel would run as formulas are neutralised
        /// (DataGridExcelExporter); on unless an application turns it off.
        /// </summary>
        public static bool MitigateExcelFormulaInjection { get; set; } = true;

        public event ColumnSelectionChangedEventHandler ColumnSelectionChanged;

        /// <summary>Names of the columns shown by default; empty means all.</summary>
        public List<string> DefaultColumns { get; set; }

        /// <summary>Labels of the columns that can never be hidden.</summary>
        public List<string> StaticColumns { get; set; }

        /// <summary>Keeps the column chooser's available list in the columns' default order.</summary>
        public bool AlwaysShowInDefaultOrder { get; set; }

        /// <summary>Default position of each column by label.</summary>
        public Dictionary<string, int> AllColumnDefualtIndex { get; set; }

        public List<FaultRecords> FaultRecordsCollection { get; private set; }

        public bool HasError
        {
            get { return FaultRecordsCollection.Count > 0; }
        }

        /// <summary>
        /// The grid's fields in their default view: a field is HiddenInDefaultView when
        /// DefaultColumns names others and not this one.
        /// </summary>
        public List<PFXDataGridFieldLayouts> DefaultPFXDataGridFieldLayouts()
        {
            List<PFXDataGridFieldLayouts> layouts = new List<PFXDataGridFieldLayouts>();
            foreach (FieldLayout layout in FieldLayouts)
            {
                PFXDataGridFieldLayouts defaults = new PFXDataGridFieldLayouts();
                foreach (Field field in layout.Fields)
                {
                    bool hidden = DefaultColumns != null && DefaultColumns.Count > 0 && !DefaultColumns.Contains(field.Name);
                    defaults.FieldCollection.Add(new PFXDataGridField { Name = field.Name, Label = System.Convert.ToString(field.Label), Visibile = hidden ? FieldVisibility.HiddenInDefaultView : FieldVisibility.Visible });
                }
                layouts.Add(defaults);
            }
            return layouts;
        }

        public void RaiseColumnSelectionChangedEvent(object sender, ColumnSelectionChangedEventArgs e)
        {
            ColumnSelectionChangedEventHandler handler = ColumnSelectionChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>Marks the given records with their fault messages.</summary>
        public void ShowInplaceError(List<FaultRecords> faultRecords)
        {
            FaultRecordsCollection = new List<FaultRecords>(faultRecords);
        }

        public void ClearInplaceError()
        {
            FaultRecordsCollection = new List<FaultRecords>();
        }
    }

    /// <summary>
    /// The product's data presenter, with the same column-selection event as PFXDataGrid.
    /// </summary>
    public class PFXDataPresenter : DataPresenterBase
    {
        public event ColumnSelectionChangedEventHandler ColumnSelectionChanged;

        public void RaiseColumnSelectionChangedEvent(object sender, ColumnSelectionChangedEventArgs e)
        {
            ColumnSelectionChangedEventHandler handler = ColumnSelectionChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
