// Stand-in for the Infragistics WPF v11.2 DataPresenter Excel exporter
// (Infragistics.Windows.DataPresenter.ExcelExporter), which no served package provides. Export writes a grid into
// a worksheet of the Excel stand-in's workbook (saved through NPOI): a row of the visible fields' labels, then a
// row per data record, with the records of expandable fields below their parent. Each label and cell raises its
// Exporting event (which may change the value or cancel) and its Exported event; ExportEnded ends the export.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infragistics.Documents.Excel;

namespace Infragistics.Windows.DataPresenter.ExcelExporter
{
    public class DataPresenterExcelExporter
    {
        public event EventHandler<ExportStartedEventArgs> ExportStarted;

        public event EventHandler<HeaderLabelExportingEventArgs> HeaderLabelExporting;

        public event EventHandler<HeaderLabelExportedEventArgs> HeaderLabelExported;

        public event EventHandler<CellExportingEventArgs> CellExporting;

        public event EventHandler<CellExportedEventArgs> CellExported;

        public event EventHandler<ExportEndedEventArgs> ExportEnded;

        /// <summary>Exports into a new workbook of the given format and saves it to the file.</summary>
        public Workbook Export(DataPresenterBase dataPresenter, string fileName, WorkbookFormat workbookFormat)
        {
            return Export(dataPresenter, fileName, workbookFormat, new ExportOptions());
        }

        public Workbook Export(DataPresenterBase dataPresenter, string fileName, WorkbookFormat workbookFormat, ExportOptions options)
        {
            Workbook workbook = new Workbook();
            workbook.SetCurrentFormat(workbookFormat);
            Worksheet worksheet = workbook.Worksheets.Add("Sheet1");
            Export(dataPresenter, worksheet, options);
            workbook.Save(fileName);
            return workbook;
        }

        public void Export(DataPresenterBase dataPresenter, Worksheet worksheet)
        {
            Export(dataPresenter, worksheet, new ExportOptions());
        }

        public void Export(DataPresenterBase dataPresenter, Worksheet worksheet, ExportOptions options)
        {
            Export(dataPresenter, worksheet, 0, 0, options);
        }

        public void Export(DataPresenterBase dataPresenter, Worksheet worksheet, int startRow, int startColumn, ExportOptions options)
        {
            ExportStarted?.Invoke(this, new ExportStartedEventArgs(dataPresenter, worksheet));
            int row = startRow;
            FieldLayout headerLayout = null;
            bool canceled = false;
            foreach (Record record in dataPresenter.Records)
            {
                if (!WriteRecord(record, worksheet, ref row, startColumn, 0, ref headerLayout))
                {
                    canceled = true;
                    break;
                }
            }
            ExportEnded?.Invoke(this, new ExportEndedEventArgs(worksheet, canceled));
        }

        private static List<Field> VisibleFields(FieldLayout layout)
        {
            return layout.Fields.Where(f => f.Visibility == Visibility.Visible).OrderBy(f => f.ActualPosition.Column).ThenBy(f => f.Index).ToList();
        }

        private bool WriteRecord(Record record, Worksheet worksheet, ref int row, int startColumn, int level, ref FieldLayout headerLayout)
        {
            DataRecord data = record as DataRecord;
            if (data != null)
            {
                List<Field> fields = VisibleFields(data.FieldLayout);
                if (!ReferenceEquals(headerLayout, data.FieldLayout))
                {
                    headerLayout = data.FieldLayout;
                    for (int i = 0; i < fields.Count; i++)
                    {
                        HeaderLabelExportingEventArgs labelExporting = new HeaderLabelExportingEventArgs(worksheet, row, startColumn + i, fields[i]);
                        HeaderLabelExporting?.Invoke(this, labelExporting);
                        if (labelExporting.Cancel) continue;
                        worksheet.Rows[row].Cells[startColumn + i].Value = labelExporting.Label;
                        HeaderLabelExported?.Invoke(this, new HeaderLabelExportedEventArgs(worksheet, row, startColumn + i, fields[i]));
                    }
                    row++;
                }
                for (int i = 0; i < fields.Count; i++)
                {
                    Cell cell = data.Cells[fields[i]];
                    CellExportingEventArgs exporting = new CellExportingEventArgs(worksheet, row, startColumn + i, data, fields[i], cell == null ? null : cell.Value);
                    CellExporting?.Invoke(this, exporting);
                    if (exporting.Cancel) continue;
                    worksheet.Rows[row].Cells[startColumn + i].Value = exporting.Value;
                    CellExported?.Invoke(this, new CellExportedEventArgs(worksheet, row, startColumn + i, data, fields[i], exporting.Value));
                }
                worksheet.Rows[row].OutlineLevel = level;
                row++;
                foreach (ExpandableFieldRecord child in data.ChildRecords)
                {
                    FieldLayout childHeader = null;
                    if (child.ChildRecords == null) continue;
                    foreach (Record r in child.ChildRecords)
                    {
                        if (!WriteRecord(r, worksheet, ref row, startColumn, level + 1, ref childHeader)) return false;
                    }
                }
                return true;
            }
            GroupByRecord group = record as GroupByRecord;
            if (group != null)
            {
                worksheet.Rows[row].Cells[startColumn].Value = group.Description;
                worksheet.Rows[row].OutlineLevel = level;
                row++;
                if (group.ChildRecords != null)
                {
                    foreach (Record r in group.ChildRecords)
                    {
                        if (!WriteRecord(r, worksheet, ref row, startColumn, level + 1, ref headerLayout)) return false;
                    }
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Export never reads these options, so setting them changes nothing in this stub. In the
    /// library they decide which of the grid's field, layout, expansion, filter, summary and
    /// grouping settings carry over into the exported grid.
    /// </summary>
    public class ExportOptions
    {
        public bool ExcludeFieldSettings { get; set; }

        public bool ExcludeFieldLayoutSettings { get; set; }

        public bool ExcludeExpandedState { get; set; }

        public bool ExcludeRecordFilters { get; set; }

        public bool ExcludeSummaries { get; set; }

        public bool ExcludeGroupBySettings { get; set; }
    }

    public class ExportStartedEventArgs : EventArgs
    {
        public ExportStartedEventArgs(DataPresenterBase dataPresenter, Worksheet worksheet)
        {
            DataPresenter = dataPresenter;
            CurrentWorksheet = worksheet;
        }

        public DataPresenterBase DataPresenter { get; private set; }

        public Worksheet CurrentWorksheet { get; private set; }

        public Workbook Workbook
        {
            get { return CurrentWorksheet.Workbook; }
        }
    }

    public class ExportEndedEventArgs : EventArgs
    {
        public ExportEndedEventArgs(Worksheet worksheet, bool canceled)
        {
            CurrentWorksheet = worksheet;
            Canceled = canceled;
        }

        public Worksheet CurrentWorksheet { get; private set; }

        public Workbook Workbook
        {
            get { return CurrentWorksheet.Workbook; }
        }

        public bool Canceled { get; private set; }
    }

    /// <summary>Where an exported label or cell goes.</summary>
    public abstract class ExcelExportEventArgs : EventArgs
    {
        protected ExcelExportEventArgs(Worksheet worksheet, int row, int column)
        {
            CurrentWorksheet = worksheet;
            CurrentRowIndex = row;
            CurrentColumnIndex = column;
        }

        public Worksheet CurrentWorksheet { get; private set; }

        public int CurrentRowIndex { get; private set; }

        public int CurrentColumnIndex { get; private set; }

        public Workbook Workbook
        {
            get { return CurrentWorksheet.Workbook; }
        }
    }

    public class HeaderLabelExportingEventArgs : ExcelExportEventArgs
    {
        public HeaderLabelExportingEventArgs(Worksheet worksheet, int row, int column, Field field)
            : base(worksheet, row, column)
        {
            Field = field;
            Label = Convert.ToString(field.Label ?? field.Name);
        }

        public Field Field { get; private set; }

        public string Label { get; set; }

        public bool Cancel { get; set; }
    }

    public class HeaderLabelExportedEventArgs : ExcelExportEventArgs
    {
        public HeaderLabelExportedEventArgs(Worksheet worksheet, int row, int column, Field field)
            : base(worksheet, row, column)
        {
            Field = field;
        }

        public Field Field { get; private set; }
    }

    public class CellExportingEventArgs : ExcelExportEventArgs
    {
        public CellExportingEventArgs(Worksheet worksheet, int row, int column, DataRecord record, Field field, object value)
            : base(worksheet, row, column)
        {
            Record = record;
            Field = field;
            Value = value;
        }

        public DataRecord Record { get; private set; }

        public Field Field { get; private set; }

        public object Value { get; set; }

        public bool Cancel { get; set; }
    }

    public class CellExportedEventArgs : ExcelExportEventArgs
    {
        public CellExportedEventArgs(Worksheet worksheet, int row, int column, DataRecord record, Field field, object value)
            : base(worksheet, row, column)
        {
            Record = record;
            Field = field;
            Value = value;
        }

        public DataRecord Record { get; private set; }

        public Field Field { get; private set; }

        public object Value { get; private set; }
    }
}
