/*
 * Writes the grid's current records to an Excel 2007 workbook file: master records, the type total
 * rows under each, and the marker rows under each total. Export walks the grid in three levels
 * (master record, then the total rows in its expandable child, then the marker rows in each
 * total's expandable child). It places cells through two shared cursors, headerRow and column. A
 * user setting picks the orientation: normally each record is one sheet row with fields running
 * across columns, while in transpose mode each record is one column, fields run down rows and
 * master blocks sit side by side. Column widths are set before any cell is written, and
 * SetBorderStyle gives header cells a uniform black border.
 */
using DataExplorer;
using DataExplorer.DAL;
using DataExplorer.Markers;
using Infragistics.Documents.Excel;
using Infragistics.Windows.DataPresenter;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace DataExplorer.Miscellaneous
{
    /// <summary>
    /// Holds only static members: Export is the entry point and SetBorderStyle its styling helper.
    /// </summary>
    class ExportToExcel
    {
        /// <summary>
        /// Builds the whole workbook in memory and saves it to fileName only at the end, so no file
        /// is written if an earlier step throws. Requires field layouts keyed "Master" and
        /// "Details" on the grid. Master records must carry MarkerSummaryRow items, total rows
        /// MarkerTypeTotalRow items, and marker rows a MarkerTypeRow in their Type cell.
        /// </summary>
        internal static void Export(MainViewDataContext dataContext, XamDataGrid grid, string projectName, string fileName)
        {
            Workbook workbook = new(WorkbookFormat.Excel2007);

            // Fixes the workbook's culture to the invariant culture instead of the current culture
            // of the machine running the export.
            workbook.Culture = CultureInfo.InvariantCulture;

            // Excel limits worksheet names to 31 characters, so longer project names are cut; the
            // cut name is also the one written beside the project name label in the header block.
            if (projectName.Length > 31)
            {
                projectName = projectName.Substring(0, 31);
            }

            Worksheet worksheet = workbook.Worksheets.Add(projectName);

            // The Master layout drives the titles, header labels and total rows; the Details
            // layout drives only the marker rows nested under each total.
            FieldLayout master = grid.FieldLayouts["Master"];

            FieldLayout details = grid.FieldLayouts["Details"];

            // Only top-level data records are taken, and the loops below skip any without
            // children, so a master record with nothing under it leaves no trace in the sheet.
            List<DataRecord> records = grid.Records.OfType<DataRecord>().ToList();

            // Used only in transpose mode to turn text into a width; each result is multiplied by
            // 40 to give the value stored as a column width.
            WidthLabelConverter converter = new();

            // One date format is shared by the width measuring and by the StartDate cells of both
            // total and marker rows, so the measured text and the shown text use the same pattern.
            string dateFormat = dataContext.ResultDateTimeFormat.GetFormatString();

            // When true, records become columns and fields become rows; every cursor step below
            // branches on this flag.
            bool transpose = Properties.Settings.Default.TransposeExportToExcel;

            // Width of the first label column in transpose mode. It starts at 4000 when the
            // configuration setting is on (the same setting that writes the header block into that
            // column) and at 0 otherwise, then grows to fit the widest master label.
            int detailWidth = Properties.Settings.Default.ExportConfiguration ? 4000 : 0;

            // columnWidth becomes the shared width of every data column in transpose mode; column
            // numbers the sheet columns while widths are assigned in normal mode.
            int columnWidth = 0;
            int column = 0;

            if (transpose)
            {
                // Transpose mode sets outline levels on columns instead of rows, so this turns off
                // placing the expansion indicator to the right of grouped columns.
                worksheet.DisplayOptions.ShowExpansionIndicatorToRightOfGroupedColumns = ExcelDefaultableBoolean.False;

                // Keeps the widest visible master label, leaving out ID and Markers, which never
                // get a sheet cell; e.g. a converter result of 120 gives 4800, which replaces a
                // starting 4000.
                foreach (Field field in master.Fields.Where(f => f.Visibility == Visibility.Visible && f.Name != "ID" && f.Name != "Markers"))
                {
                    double width = (double)converter.Convert(field.Label.ToString(), null, null, CultureInfo.CurrentCulture) * 40;

                    if (width > detailWidth)
                    {
                        detailWidth = (int)width;
                    }
                }

                // All data columns in transpose mode share one width, so every total row in every
                // block is measured: both its description and its formatted start date, keeping
                // the largest.
                foreach (DataRecord record in records.Where(x => x.HasChildren))
                {
                    foreach (ExpandableFieldRecord data in record.ChildRecords)
                    {
                        foreach (DataRecord x in data.ChildRecords)
                        {
                            var detailWidthCell = x.DataItem as MarkerTypeTotalRow;

                            double width = (double)converter.Convert(detailWidthCell.Description, null, null, CultureInfo.CurrentCulture) * 40;

                            if (width > columnWidth)
                            {
                                columnWidth = (int)width;
                            }

                            // The start date is measured with the same format as its cell,
                            // including the ".0" suffix added when the time has a nonzero
                            // millisecond part, so the measured text matches what the cell shows.
                            if (detailWidthCell.StartDate != null)
                            {
                                DateTime startValue = (DateTime)detailWidthCell.StartDate;

                                string detailWidthValue = startValue.ToString(dateFormat + (((DateTime)detailWidthCell.StartDate).Millisecond == 0 ? string.Empty : ".0"));

                                width = (double)converter.Convert(detailWidthValue, null, null, CultureInfo.CurrentCulture) * 40;

                                if (width > columnWidth)
                                {
                                    columnWidth = (int)width;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Normal mode gives each sheet column the grid width of the field it will hold, in
                // the order the header loop writes them: one column per visible child of a group,
                // one per other visible field. A group with three visible children followed by one
                // plain field fills columns 0 to 3. The cast binds before the multiply, so a width
                // of 80.6 gives 80 * 40 = 3200.
                foreach (FieldItem field in master.FieldItems.Where(f => f.Visibility == Visibility.Visible && f.Name != "ID" && f.Name != "Markers"))
                {
                    if (field is FieldGroup fieldGroup)
                    {
                        foreach (FieldItem childField in fieldGroup.Children.Where(x => x.Visibility == Visibility.Visible))
                        {
                            worksheet.Columns[column++].Width = (int)childField.Width.Value.Value * 40;
                        }
                    }
                    else
                    {
                        worksheet.Columns[column++].Width = (int)field.Width.Value.Value * 40;
                    }
                }
            }

            // headerRow is the row cursor for the whole sheet from here on, despite its name;
            // column starts again at 0 after the width pass.
            int headerRow = 0;
            column = 0;

            // The header block writes label and value pairs in the first two columns: the project
            // name first, then one row per pair from GetHeaderInfo, then a blank row. With three
            // info pairs, rows 0 to 3 are filled and the first title goes on row 5.
            if (Properties.Settings.Default.ExportConfiguration)
            {
                // Write header
                worksheet.Rows[headerRow].Cells[column].Value = Properties.Resources.Label_ProjectName;

                worksheet.Rows[headerRow].Cells[column + 1].Value = projectName;

                headerRow++;

                // Each tuple becomes one row, Item1 in the first column and Item2 in the second.
                foreach (Tuple<string, string> tuple in dataContext.GetHeaderInfo())
                {
                    worksheet.Rows[headerRow].Cells[column].Value = tuple.Item1;

                    worksheet.Rows[headerRow].Cells[column + 1].Value = tuple.Item2;

                    headerRow++;
                }

                // Leaves one empty row between the header block and the first record title.
                headerRow++;
            }

            // rowStart is the title row. rows, one below it, is the first label and value row in
            // transpose mode; e.g. a rowStart of 5 puts every block's title on row 5 and its
            // fields from row 6 down.
            int rowStart = headerRow;

            int rows = rowStart + 1;

            // Each master record with children becomes one block. Normal mode stacks the blocks
            // downward with column back at 0. Transpose mode puts every title on rowStart and
            // starts each block at the column where the previous block stopped.
            foreach (DataRecord record in records.Where(x => x.HasChildren))
            {
                if (transpose)
                {
                    // reset row
                    headerRow = rowStart;
                }

                MarkerSummaryRow detailRow = record.DataItem as MarkerSummaryRow;

                // The title comes from the master record's data item and is written in a larger
                // font than the rest of the sheet.
                worksheet.Rows[headerRow].Cells[column].Value = detailRow.Title;

                worksheet.Rows[headerRow].Cells[column].CellFormat.Font.Height = 400;

                headerRow++;

                // In transpose mode the title column is also the first label column (or the group
                // label column when groups exist), so it gets the label width measured earlier.
                if (transpose)
                {
                    worksheet.Columns[column].Width = detailWidth;
                }

                // When any visible group exists, one extra row (normal) or column (transpose) is
                // reserved for group labels, and each plain field label spans it and the label row
                // or column, so all labels stay aligned. The test does not depend on the record,
                // so it gives the same result for every block.
                bool hasFields = master.FieldItems.Any(f => f.Visibility == Visibility.Visible && f is FieldGroup);

                if (hasFields)
                {
                    if (transpose)
                    {
                        // increment column
                        column++;
                    }
                    else
                    {
                        // increment row
                        headerRow++;
                    }
                }

                // group row

                foreach (FieldItem field in master.FieldItems)
                {
                    // Hidden items are skipped here and ID and Markers in the switch below,
                    // matching the width pass, so each label lands on the column sized for it.
                    if (field.Visibility != Visibility.Visible)
                    {
                        continue;
                    }

                    // A group writes its own label in the reserved row above its children (normal)
                    // or the reserved column to their left (transpose), then one label per visible
                    // child on the cursor row or column.
                    if (field is FieldGroup fieldGroup)
                    {
                        List<FieldItem> fieldGroupChildren = fieldGroup.Children.Where(x => x.Visibility == Visibility.Visible).ToList();

                        IWorksheetCellFormat cellFormat = null;

                        // A single visible child needs no merge, so the group label goes into a
                        // plain cell.
                        if (fieldGroupChildren.Count == 1)
                        {
                            WorksheetCell cell;

                            if (!transpose)
                            {
                                // One row above the child labels in normal mode and one column to
                                // their left in transpose mode: the space reserved when groups
                                // were found.
                                cell = worksheet.Rows[headerRow - 1].Cells[column];
                            }
                            else
                            {
                                cell = worksheet.Rows[headerRow].Cells[column - 1];
                            }

                            cell.Value = fieldGroup.Label.ToString();

                            cellFormat = cell.CellFormat;
                        }
                        else
                        {
                            WorksheetMergedCellsRegion cell;

                            // With more than one child the label is merged across all of them.
                            // E.g. in normal mode at column 2 with three children, the region
                            // covers columns 2 to 4 of the row above, and the child labels fill
                            // columns 2, 3 and 4 of the cursor row.
                            if (!transpose)
                            {
                                // cell spanning columns
                                cell = worksheet.MergedCellsRegions.Add(headerRow - 1, column, headerRow - 1, column + fieldGroupChildren.Count - 1);
                            }
                            else
                            {
                                // cell spanning rows
                                cell = worksheet.MergedCellsRegions.Add(headerRow, column - 1, headerRow + fieldGroupChildren.Count - 1, column - 1);
                            }

                            cell.Value = fieldGroup.Label.ToString();

                            cellFormat = cell.CellFormat;
                        }

                        // The format comes from either the plain cell or the merged region, so one
                        // set of style calls covers both cases.
                        SetBorderStyle(cellFormat);

                        cellFormat.WrapText = ExcelDefaultableBoolean.True;

                        cellFormat.Alignment = HorizontalCellAlignment.Center;

                        cellFormat.VerticalAlignment = VerticalCellAlignment.Center;

                        // Child labels are right-aligned like the numeric values written under
                        // them, and each one advances the cursor by one.
                        foreach (FieldItem child in fieldGroupChildren)
                        {
                            worksheet.Rows[headerRow].Cells[column].Value = child.Label.ToString();

                            SetBorderStyle(worksheet.Rows[headerRow].Cells[column].CellFormat);

                            worksheet.Rows[headerRow].Cells[column].CellFormat.WrapText = ExcelDefaultableBoolean.True;

                            worksheet.Rows[headerRow].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Right;

                            worksheet.Rows[headerRow].Cells[column].CellFormat.VerticalAlignment = VerticalCellAlignment.Center;

                            if (transpose)
                            {
                                // increment row
                                headerRow++;
                            }
                            else
                            {
                                // increment column
                                column++;
                            }
                        }

                        // Skips the switch, because the cursor has already moved once per visible
                        // child.
                        continue;
                    }

                    // Every remaining case writes its label the same way. When groups exist it is
                    // merged across the reserved and label rows or columns, otherwise it is a
                    // plain cell. The cursor then advances by one.
                    switch (field.Name)
                    {
                        // ID and Markers get no label and move no cursor, so they take no sheet
                        // column or row.
                        case "ID":
                        case "Markers":
                            continue;
                        // Besides its label, Description sets outline level 1 on the label row in
                        // normal mode, or level 0 on its column in transpose mode.
                        case "Description":
                            {
                                IWorksheetCellFormat customerCellFormat;

                                if (hasFields)
                                {
                                    // spanned title
                                    WorksheetMergedCellsRegion cell;

                                    // Normal mode merges the reserved group row with the label row
                                    // in one column; transpose mode merges the reserved group
                                    // column with the label column in one row.
                                    if (!transpose)
                                    {
                                        // cell spanning rows
                                        cell = worksheet.MergedCellsRegions.Add(headerRow - 1, column, headerRow, column);
                                    }
                                    else
                                    {
                                        // cell spanning columns
                                        cell = worksheet.MergedCellsRegions.Add(headerRow, column - 1, headerRow, column);
                                    }

                                    cell.Value = field.Label.ToString();

                                    customerCellFormat = cell.CellFormat;
                                }
                                else
                                {
                                    WorksheetCell cell = worksheet.Rows[headerRow].Cells[column];

                                    cell.Value = field.Label.ToString();

                                    customerCellFormat = cell.CellFormat;
                                }

                                SetBorderStyle(customerCellFormat);

                                customerCellFormat.VerticalAlignment = VerticalCellAlignment.Center;

                                if (transpose)
                                {
                                    worksheet.Columns[column].OutlineLevel = 0;

                                    // increment row
                                    headerRow++;

                                    continue;
                                }

                                worksheet.Rows[headerRow].OutlineLevel = 1;

                                // increment column
                                column++;

                                continue;
                            }
                        // Laid out exactly like Description, but with no outline level.
                        case "StartDate":
                            {
                                IWorksheetCellFormat customerCellFormat;

                                if (hasFields)
                                {
                                    // spanned title
                                    WorksheetMergedCellsRegion cell;

                                    if (!transpose)
                                    {
                                        // cell spanning rows
                                        cell = worksheet.MergedCellsRegions.Add(headerRow - 1, column, headerRow, column);
                                    }
                                    else
                                    {
                                        // cell spanning columns
                                        cell = worksheet.MergedCellsRegions.Add(headerRow, column - 1, headerRow, column);
                                    }

                                    cell.Value = field.Label.ToString();

                                    customerCellFormat = cell.CellFormat;
                                }
                                else
                                {
                                    WorksheetCell cell = worksheet.Rows[headerRow].Cells[column];

                                    cell.Value = field.Label.ToString();

                                    customerCellFormat = cell.CellFormat;
                                }

                                SetBorderStyle(customerCellFormat);

                                customerCellFormat.VerticalAlignment = VerticalCellAlignment.Center;

                                if (transpose)
                                {
                                    // increment row
                                    headerRow++;

                                    continue;
                                }

                                // increment column
                                column++;

                                continue;
                            }
                        // Laid out like StartDate.
                        case "Duration":
                            {
                                IWorksheetCellFormat customerCellFormat;

                                if (hasFields)
                                {
                                    // spanned title
                                    WorksheetMergedCellsRegion cell;

                                    if (!transpose)
                                    {
                                        // cell spanning rows
                                        cell = worksheet.MergedCellsRegions.Add(headerRow - 1, column, headerRow, column);
                                    }
                                    else
                                    {
                                        // cell spanning columns
                                        cell = worksheet.MergedCellsRegions.Add(headerRow, column - 1, headerRow, column);
                                    }

                                    cell.Value = field.Label.ToString();

                                    customerCellFormat = cell.CellFormat;
                                }
                                else
                                {
                                    WorksheetCell cell = worksheet.Rows[headerRow].Cells[column];

                                    cell.Value = field.Label.ToString();

                                    customerCellFormat = cell.CellFormat;
                                }

                                SetBorderStyle(customerCellFormat);

                                customerCellFormat.VerticalAlignment = VerticalCellAlignment.Center;

                                if (transpose)
                                {
                                    // increment row
                                    headerRow++;

                                    continue;
                                }

                                // increment column
                                column++;

                                continue;
                            }
                        case "Notes":
                            {
                                IWorksheetCellFormat customerCellFormat;

                                if (hasFields)
                                {
                                    // spanned title
                                    WorksheetMergedCellsRegion cell;

                                    if (!transpose)
                                    {
                                        // cell spanning rows
                                        cell = worksheet.MergedCellsRegions.Add(headerRow - 1, column, headerRow, column);
                                    }
                                    else
                                    {
                                        // cell spanning columns
                                        cell = worksheet.MergedCellsRegions.Add(headerRow, column - 1, headerRow, column);
                                    }

                                    cell.Value = field.Label.ToString();

                                    customerCellFormat = cell.CellFormat;
                                }
                                else
                                {
                                    WorksheetCell cell = worksheet.Rows[headerRow].Cells[column];

                                    cell.Value = field.Label.ToString();

                                    customerCellFormat = cell.CellFormat;
                                }

                                SetBorderStyle(customerCellFormat);

                                customerCellFormat.VerticalAlignment = VerticalCellAlignment.Center;

                                // Notes sets the width of the column its label sits in from the
                                // data context, replacing any width set earlier for that column; a
                                // NotesWidth of 150 gives 6000.
                                worksheet.Columns[column].Width = (int)(dataContext.NotesWidth * 40);

                                if (transpose)
                                {
                                    // increment row
                                    headerRow++;

                                    continue;
                                }

                                // increment column
                                column++;

                                continue;
                            }
                        // Any other field is taken as numeric, so its label is wrapped and
                        // right-aligned to sit over the rounded values written below it.
                        default:
                            {
                                IWorksheetCellFormat customerCellFormat;

                                if (hasFields)
                                {
                                    // spanned title
                                    WorksheetMergedCellsRegion cell;

                                    if (!transpose)
                                    {
                                        // cell spanning rows
                                        cell = worksheet.MergedCellsRegions.Add(headerRow - 1, column, headerRow, column);
                                    }
                                    else
                                    {
                                        // cell spanning columns
                                        cell = worksheet.MergedCellsRegions.Add(headerRow, column - 1, headerRow, column);
                                    }

                                    cell.Value = field.Label.ToString();

                                    customerCellFormat = cell.CellFormat;
                                }
                                else
                                {
                                    WorksheetCell cell = worksheet.Rows[headerRow].Cells[column];

                                    cell.Value = field.Label.ToString();

                                    customerCellFormat = cell.CellFormat;
                                }

                                SetBorderStyle(customerCellFormat);

                                customerCellFormat.WrapText = ExcelDefaultableBoolean.True;

                                customerCellFormat.Alignment = HorizontalCellAlignment.Right;

                                customerCellFormat.VerticalAlignment = VerticalCellAlignment.Center;

                                if (transpose)
                                {
                                    // increment row
                                    headerRow++;

                                    continue;
                                }

                                // increment column
                                column++;

                                continue;
                            }
                    }
                }

                // After the labels, normal mode moves one row down and back to column 0; transpose
                // mode returns to the first field row and moves one column right. In transpose
                // mode with groups, the title and group labels are in column c and the other
                // labels in c+1, so the first total row fills column c+2.
                headerRow = transpose ? rows : headerRow + 1;

                column = transpose ? column + 1 : 0;

                // Total rows sit under the master record's expandable child records; each one
                // takes one sheet row (or column) and is followed straight away by its own marker
                // rows.
                foreach (ExpandableFieldRecord data in record.ChildRecords)
                {
                    foreach (DataRecord totalRow in data.ChildRecords)
                    {
                        MarkerTypeTotalRow LR = totalRow.DataItem as MarkerTypeTotalRow;

                        // A total row whose ID is 1002 is written in normal weight and every other
                        // total row in bold; the flag covers each cell of that row but not the
                        // marker rows under it.
                        ExcelDefaultableBoolean bold = LR.ID == 1002 ? ExcelDefaultableBoolean.False : ExcelDefaultableBoolean.True;

                        if (LR != null)
                        {
                            // Every data column in transpose mode gets the shared width measured
                            // before writing began.
                            if (transpose)
                            {
                                worksheet.Columns[column].Width = columnWidth;
                            }

                            // Walks the same visible master items as the header loop, so each
                            // value lands under its label.
                            foreach (FieldItem field in master.FieldItems.Where(x => x.Visibility == Visibility.Visible))
                            {
                                if (field is FieldGroup fieldGroup)
                                {
                                    // A group's values are the row's visible cells whose parent
                                    // group label matches the group's label, taken in cell order,
                                    // one sheet cell each.
                                    foreach (float? cellValue in totalRow.Cells.Where(x => x.Field.Visibility == Visibility.Visible && fieldGroup.Label == ((FieldItem)x.Field).ParentFieldGroup?.Label).ToList().Select(x => (float?)x.Value))
                                    {
                                        // Null and NaN become empty cells; anything else is
                                        // rounded to one decimal, e.g. 3.46 becomes 3.5. Only
                                        // non-empty cells get the 0.0 format, so a value of 2
                                        // shows as 2.0.
                                        worksheet.Rows[headerRow].Cells[column].Value = cellValue == null ? null : float.IsNaN((float)cellValue) ? null : Math.Round((float)cellValue, 1);

                                        if (worksheet.Rows[headerRow].Cells[column].Value != null)
                                        {
                                            worksheet.Rows[headerRow].Cells[column].CellFormat.FormatString = "0.0";
                                        }

                                        worksheet.Rows[headerRow].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Right;

                                        worksheet.Rows[headerRow].Cells[column].CellFormat.Font.Bold = bold;

                                        if (transpose)
                                        {
                                            // increment row
                                            headerRow++;
                                        }
                                        else
                                        {
                                            // increment column
                                            column++;
                                        }
                                    }

                                    continue;
                                }

                                switch (field.Name)
                                {
                                    // Writes nothing and leaves the cursor in place, matching the
                                    // missing label.
                                    case "ID":
                                    case "Markers":
                                        break;
                                    // Description also puts the row (or the column in transpose
                                    // mode) at outline level 1, above the level 2 marker rows that
                                    // follow it.
                                    case "Description":
                                        worksheet.Rows[headerRow].Cells[column].Value = LR.Description;

                                        worksheet.Rows[headerRow].Cells[column].CellFormat.Font.Bold = bold;

                                        if (transpose)
                                        {
                                            worksheet.Columns[column].OutlineLevel = 1;

                                            headerRow++;

                                            break;
                                        }

                                        worksheet.Rows[headerRow].OutlineLevel = 1;

                                        column++;

                                        break;
                                    // Stores the date itself and gives the cell the grid's date
                                    // format, plus ".0" when the time has a nonzero millisecond
                                    // part; a null date leaves the cell with no format set.
                                    case "StartDate":
                                        worksheet.Rows[headerRow].Cells[column].Value = LR.StartDate;

                                        if (LR.StartDate != null)
                                        {
                                            worksheet.Rows[headerRow].Cells[column].CellFormat.FormatString = dateFormat + (((DateTime)LR.StartDate).Millisecond == 0 ? string.Empty : ".0");
                                        }

                                        worksheet.Rows[headerRow].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Left;

                                        worksheet.Rows[headerRow].Cells[column].CellFormat.Font.Bold = bold;

                                        if (transpose)
                                        {
                                            headerRow++;

                                            break;
                                        }

                                        column++;

                                        break;
                                    // Duration is written as text in the general short TimeSpan
                                    // format, e.g. one hour, two minutes and three seconds gives
                                    // "1:02:03"; a null duration gives an empty cell.
                                    case "Duration":
                                        worksheet.Rows[headerRow].Cells[column].Value = LR.Duration?.ToString("g");

                                        worksheet.Rows[headerRow].Cells[column].CellFormat.Font.Bold = bold;

                                        if (transpose)
                                        {
                                            headerRow++;

                                            break;
                                        }

                                        column++;

                                        break;
                                    // The Notes cell of a total row is always an empty string, but
                                    // it still gets left alignment and the row's weight.
                                    case "Notes":
                                        worksheet.Rows[headerRow].Cells[column].Value = string.Empty;

                                        worksheet.Rows[headerRow].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Left;

                                        worksheet.Rows[headerRow].Cells[column].CellFormat.Font.Bold = bold;

                                        if (transpose)
                                        {
                                            headerRow++;

                                            break;
                                        }

                                        column++;

                                        break;
                                    // Other master fields are read by name from the total row and
                                    // unboxed as nullable float, so the cell must hold a float or
                                    // null or the cast throws; rounding and format follow the
                                    // group values.
                                    default:
                                        float? cellValue = (float?)totalRow.Cells[field.Name].Value;

                                        worksheet.Rows[headerRow].Cells[column].Value = cellValue == null ? null : float.IsNaN((float)cellValue) ? null : Math.Round((float)cellValue, 1);

                                        if (worksheet.Rows[headerRow].Cells[column].Value != null)
                                        {
                                            worksheet.Rows[headerRow].Cells[column].CellFormat.FormatString = "0.0";
                                        }

                                        worksheet.Rows[headerRow].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Right;

                                        worksheet.Rows[headerRow].Cells[column].CellFormat.Font.Bold = bold;

                                        if (transpose)
                                        {
                                            headerRow++;

                                            break;
                                        }

                                        column++;

                                        break;
                                }
                            }

                            // Moves to the next row (normal) or the next column (transpose), where
                            // this total's marker rows begin.
                            headerRow = transpose ? rows : headerRow + 1;

                            column = transpose ? column + 1 : 0;

                            // Marker rows come from the total row's expandable children and use
                            // the Details layout; none of their cells get a weight set.
                            foreach (ExpandableFieldRecord expandable in totalRow.ChildRecords)
                            {
                                foreach (DataRecord markerRow in expandable.ChildRecords.Cast<DataRecord>())
                                {
                                    if (transpose)
                                    {
                                        worksheet.Columns[column].Width = columnWidth;
                                    }

                                    foreach (FieldItem field in details.FieldItems.Where(x => x.Visibility == Visibility.Visible))
                                    {
                                        // Group values are filled exactly as for total rows.
                                        if (field is FieldGroup fieldGroup)
                                        {
                                            foreach (float? cellValue in markerRow.Cells.Where(x => x.Field.Visibility == Visibility.Visible && fieldGroup.Label == ((FieldItem)x.Field).ParentFieldGroup?.Label).ToList().Select(x => (float?)x.Value))
                                            {
                                                worksheet.Rows[headerRow].Cells[column].Value = cellValue == null ? null : float.IsNaN((float)cellValue) ? null : Math.Round((float)cellValue, 1);

                                                if (worksheet.Rows[headerRow].Cells[column].Value != null)
                                                {
                                                    worksheet.Rows[headerRow].Cells[column].CellFormat.FormatString = "0.0";
                                                }

                                                worksheet.Rows[headerRow].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Right;

                                                if (transpose)
                                                {
                                                    // increment row
                                                    headerRow++;
                                                }
                                                else
                                                {
                                                    // increment column
                                                    column++;
                                                }
                                            }

                                            continue;
                                        }

                                        switch (field.Name)
                                        {
                                            case "ID":
                                                break;
                                            // Writes the marker type's extended description, so
                                            // the Type cell must hold a MarkerTypeRow. The row (or
                                            // column in transpose mode) goes to outline level 2
                                            // and is hidden when the total row above it is
                                            // collapsed in the grid, so the sheet shows the same
                                            // rows as the grid.
                                            case "Type":
                                                MarkerTypeRow type = markerRow.Cells[field.Name].Value as MarkerTypeRow;

                                                worksheet.Rows[headerRow].Cells[column].Value = type.ExtendedDescription;

                                                bool hidden = !totalRow.IsExpanded;

                                                if (transpose)
                                                {
                                                    worksheet.Columns[column].OutlineLevel = 2;

                                                    worksheet.Columns[column].Hidden = hidden;

                                                    headerRow++;

                                                    break;
                                                }

                                                worksheet.Rows[headerRow].OutlineLevel = 2;

                                                worksheet.Rows[headerRow].Hidden = hidden;

                                                column++;

                                                break;
                                            // The value is cast to DateTime, so this cell must
                                            // hold a non-null date; the ".0" suffix follows the
                                            // same millisecond rule as for total rows.
                                            case "StartDate":
                                                worksheet.Rows[headerRow].Cells[column].Value = markerRow.Cells[field.Name].Value;

                                                worksheet.Rows[headerRow].Cells[column].CellFormat.FormatString = dateFormat + (((DateTime)markerRow.Cells[field.Name].Value).Millisecond == 0 ? string.Empty : ".0");

                                                worksheet.Rows[headerRow].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Left;

                                                if (transpose)
                                                {
                                                    headerRow++;

                                                    break;
                                                }

                                                column++;

                                                break;
                                            // The value is unboxed to TimeSpan and written as "g"
                                            // text, so this cell must hold a non-null TimeSpan.
                                            case "Duration":
                                                worksheet.Rows[headerRow].Cells[column].Value = ((TimeSpan)markerRow.Cells[field.Name].Value).ToString("g");

                                                if (transpose)
                                                {
                                                    headerRow++;

                                                    break;
                                                }

                                                column++;

                                                break;
                                            // Notes are copied as they stand, with no format or
                                            // alignment set.
                                            case "Notes":
                                                worksheet.Rows[headerRow].Cells[column].Value = markerRow.Cells[field.Name].Value;

                                                if (transpose)
                                                {
                                                    headerRow++;

                                                    break;
                                                }

                                                column++;

                                                break;
                                            // Same nullable float rule as for total rows: null and
                                            // NaN give empty cells, other values are rounded to
                                            // one decimal with the 0.0 format.
                                            default:
                                                float? cellValue = (float?)markerRow.Cells[field.Name].Value;

                                                worksheet.Rows[headerRow].Cells[column].Value = cellValue == null ? null : float.IsNaN((float)cellValue) ? null : Math.Round((float)cellValue, 1);

                                                if (worksheet.Rows[headerRow].Cells[column].Value != null)
                                                {
                                                    worksheet.Rows[headerRow].Cells[column].CellFormat.FormatString = "0.0";
                                                }

                                                worksheet.Rows[headerRow].Cells[column].CellFormat.Alignment = HorizontalCellAlignment.Right;

                                                if (transpose)
                                                {
                                                    headerRow++;

                                                    break;
                                                }

                                                column++;

                                                break;
                                        }
                                    }

                                    // Each marker row ends by moving to the next sheet row (or
                                    // column), so the next marker row, total row or block follows
                                    // right after it with no gap.
                                    headerRow = transpose ? rows : headerRow + 1;

                                    column = transpose ? column + 1 : 0;
                                }
                            }
                        }
                    }
                }
            }

            // The workbook exists only in memory until this call writes it to fileName.
            workbook.Save(fileName);
        }

        /// <summary>
        /// Gives all four borders of the format a black colour and the default line style; the top,
        /// left and right sides copy the bottom side's values, so all four always match.
        /// </summary>
        private static void SetBorderStyle(IWorksheetCellFormat cellFormat)
        {
            cellFormat.BottomBorderColorInfo = Color.Black;

            cellFormat.TopBorderColorInfo = cellFormat.BottomBorderColorInfo;

            cellFormat.LeftBorderColorInfo = cellFormat.BottomBorderColorInfo;

            cellFormat.RightBorderColorInfo = cellFormat.BottomBorderColorInfo;

            cellFormat.BottomBorderStyle = CellBorderLineStyle.Default;

            cellFormat.TopBorderStyle = cellFormat.BottomBorderStyle;

            cellFormat.LeftBorderStyle = cellFormat.BottomBorderStyle;

            cellFormat.RightBorderStyle = cellFormat.BottomBorderStyle;
        }
    }
}
