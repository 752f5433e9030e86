/*
 * Writes the records of an Infragistics data presenter into one worksheet of a workbook built in
 * the constructor, then saves the workbook to a path or a stream. Export walks the record tree
 * recursively through ExportXamDataGridRecords. That method writes a header row before the first
 * data record of each collection and one worksheet row per record. Each row gets an outline level
 * equal to its nesting depth and is hidden when its parent is collapsed. excelWorksheetCounter is
 * the shared next-row index: every row builder writes at it and then increments it. Cell values
 * and labels pass through MitigateExcelInjection when PFXDataGrid.MitigateExcelFormulaInjection is
 * true.
 */
using Infragistics.Documents.Excel;
using Infragistics.Windows.DataPresenter;
using System.Windows;
using System.Windows.Media;

namespace MELRILIX.CommonUIFramework.Controls.DataGrid.Export
{
    /// <summary>
    ///This class will helps to export Xam Data grid records into Excel spread sheet.
    /// </summary>
    public class DataGridExcelExporter
    {
        #region Variable Declaration

        private Workbook excelWorkbook;
        private Worksheet excelWorksheet;
        /// <summary>
        /// Index of the next worksheet row to write. Each Export resets it to 0 after saving, so a
        /// later export on the same instance writes again from the top of the same worksheet.
        /// </summary>
        private int excelWorksheetCounter;

        /// <summary>
        /// Determines the GUID field is visible or not in Excel sheet
        /// </summary>
        public bool IsGuidFieldHidden { get; set; }

        /// <summary>
        /// Determines the actual position is exist or not.
        /// </summary>
        public bool IsActualPositionExist { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor - creates a new excel worksheet for writing the datagrid data.
        /// </summary>
        public DataGridExcelExporter()
        {
            excelWorksheetCounter = 0;
            excelWorkbook = new Workbook();
            excelWorksheet = excelWorkbook.Worksheets.Add("XamDataGridWorkSheet1");
            // By default, header labels containing "guid" are left blank, and columns are placed
            // at the field's ActualPosition.Column shifted right by the nesting level.
            IsGuidFieldHidden = true;
            IsActualPositionExist = true;
        }

        #endregion //Constructor

        #region Methods

        /// <summary>
        /// Gets xam data grid records, gets xam data grid header data and assigns to xml node reference.
        /// </summary>
        /// <param name="xamDataGrid"></param>
        /// <param name="fileName"></param>
        public void Export(DataPresenterBase xamDataGrid, string FileName)
        {
            // Takes the text after the last backslash as the file name, so "out\grid.xlsx" gives
            // "grid.xlsx".
            var arrFileName = FileName.Split('\\');
            var fileNameLength = arrFileName.Length;
            string fileNameWithExtension = arrFileName[fileNameLength - 1];
            // The extension starts at the first dot, so "grid.v1.xlsx" yields ".v1.xlsx". A name
            // with no dot leaves the workbook format unchanged.
            int index_of_file_extension = fileNameWithExtension.IndexOf('.');
            string fileExtension = index_of_file_extension >= 0 ? fileNameWithExtension.Substring(index_of_file_extension) : string.Empty;
            if (!string.IsNullOrEmpty(fileExtension))
            {
                // Any extension containing ".xlsx" selects Excel2007; every other non-empty
                // extension, such as ".xls", selects Excel97To2003.
                if (fileExtension.Contains(".xlsx"))
                    excelWorkbook.SetCurrentFormat(WorkbookFormat.Excel2007);
                else
                    excelWorkbook.SetCurrentFormat(WorkbookFormat.Excel97To2003);
            }            
            ExportXamDataGridRecords(xamDataGrid.Records);
            excelWorkbook.Save(FileName);
            excelWorksheetCounter = 0;
        }

        /// <summary>
        /// Gets xam data grid records, gets xam data grid header data and assigns to xml node reference.
        /// </summary>
        /// <param name="xamDataGrid"></param>
        /// <param name="fileName"></param>
        public void Export(DataPresenterBase xamDataGrid, System.IO.Stream FileStreamLocation)
        {
            // This overload never sets a format, so the workbook is saved in whatever format it
            // currently has.
            ExportXamDataGridRecords(xamDataGrid.Records);
            excelWorkbook.Save(FileStreamLocation);
            excelWorksheetCounter = 0;
        }
        /// <summary>
        /// Gets all the xam data grid records and creates the WorkSheetRow for each xamDataGrid Records and assigns/maps each 
        /// record to sheet.  And also uses recursive function to get all the xam data grid child records.
        /// </summary>
        /// <param name="records"></param>
        private void ExportXamDataGridRecords(RecordCollectionBase records)
        {
            // A null collection ends the recursion for that branch.
            if (records == null)
                return;
            // The exact type check means a subclass of GroupByRecordCollection takes the else
            // branch. Each group record gets its own row before its children are exported.
            if (records.GetType() == typeof(GroupByRecordCollection))
            {
                foreach (GroupByRecord record in records)
                {
                    MakeWorkSheetRow(record);
                    if (record.HasChildren)
                    {
                        ExportXamDataGridRecords(record.ChildRecords);
                    }
                }
            }
            else
            {
                foreach (Record record in records)
                {
                    DataRecord customerRecord = record as DataRecord;
                    // A header row goes before the record at Index 0 of each data-record
                    // collection, so every nested band gets its own header row.
                    if (customerRecord != null && record.Index == 0)
                        MakeWorkSheetHeaderRow(record);
                    MakeWorkSheetRow(record);
                    if (record.HasChildren)
                    {
                        if (customerRecord != null)
                        {
                            // For a data record, only the children of the last entry in its
                            // ChildRecords are exported.
                            ExportXamDataGridRecords(customerRecord.ChildRecords[customerRecord.ChildRecords.Count - 1].ChildRecords);
                        }
                        else
                        {
                            // Any record with children that is not a DataRecord is treated as a
                            // GroupByRecord here.
                            GroupByRecord grouprecord = record as GroupByRecord;
                            ExportXamDataGridRecords(grouprecord.ChildRecords);
                        }
                    }
                }
            }
        }

        private WorksheetRow MakeWorkSheetHeaderRow(Record record)
        {
            int currentLevel = GetHierarchichalLevel(record);

            WorksheetRow excelWorkSheetRow = excelWorksheet.Rows[excelWorksheetCounter];
            excelWorkSheetRow.OutlineLevel = currentLevel;

            // A top-level header is always shown. A nested header follows the expanded state of
            // its parent, the same rule MakeWorkSheetRow uses for data rows.
            if (currentLevel == 0)
            {
                excelWorkSheetRow.Hidden = false;
            }
            else if (record.ParentRecord.GetType() == typeof(GroupByRecord))
            {
                excelWorkSheetRow.Hidden = !record.ParentRecord.IsExpanded;
            }
            else
            {
                excelWorkSheetRow.Hidden = !record.ParentDataRecord.IsExpanded;
            }

            for (int i = 0; i < record.FieldLayout.Fields.Count; i++)
            {
                // Apply this condition to exclude Origin grid additional fields
                if (!record.FieldLayout.Fields[i].IsExpandableResolved && record.FieldLayout.Fields[i].Visibility == Visibility.Visible)
                {
                    // Shading is applied before the label check, so a column whose label contains
                    // "guid" still gets a gray header cell with no text.
                    excelWorkSheetRow = FormatHeaderCells(excelWorkSheetRow, currentLevel, i, record);

                    // Only when both flags are false is every label written at grid index i,
                    // including labels that contain "guid".
                    if (!IsActualPositionExist && !IsGuidFieldHidden)//for other than origin-
                    {
                        excelWorkSheetRow.Cells[i].Value = MitigateExcelInjection(record.FieldLayout.Fields[i].Label.ToString());
                    }
                    else if (!record.FieldLayout.Fields[i].Label.ToString().ToUpperInvariant().Contains("guid".ToUpperInvariant()))
                    {
                        // With actual positions, columns shift right by the nesting level, so at level 2 a
                        // field in grid column 3 lands in Excel column 5; otherwise column i is used.
                        excelWorkSheetRow.Cells[IsActualPositionExist ? record.FieldLayout.Fields[i].ActualPosition.Column + currentLevel : i].Value = MitigateExcelInjection(record.FieldLayout.Fields[i].Label.ToString());
                    }
                }


            }

            excelWorksheetCounter++;

            return excelWorkSheetRow;
        }

        private WorksheetRow FormatHeaderCells(WorksheetRow excelWorkSheetRow, int level, int i, Record record)
        {
            // This must compute the same column as the label placement in MakeWorkSheetHeaderRow
            // so that the shading and the text line up.
            int column = IsActualPositionExist ? record.FieldLayout.Fields[i].ActualPosition.Column + level : i;
            excelWorkSheetRow.Cells[column].CellFormat.FillPatternForegroundColor = Colors.LightGray;
            excelWorkSheetRow.Cells[column].CellFormat.FillPattern = FillPatternStyle.Solid;
            return excelWorkSheetRow;
        }
        private object MitigateExcelInjection(object value)
        {
            // The object overload handles cell values and the string overload handles header
            // labels. Both return the input unchanged unless the grid-wide flag is true.
            if (PFXDataGrid.MitigateExcelFormulaInjection==true)
                return MELRILIX.Infrastructure.IOHelpers.MitigateExcelInjection(value);

            return value;
        }

        private string MitigateExcelInjection(string value)
        {
            if (PFXDataGrid.MitigateExcelFormulaInjection == true)
                return MELRILIX.Infrastructure.IOHelpers.MitigateExcelInjection(value);

            return value;
        }

        /// <summary>
        /// Gets data grid record value and prepares worksheet row at runtime. For each Record one WorkSheet row is created.
        /// </summary>
        /// <param name="record">Data Grid Record.</param>
        /// <returns>Prepared excel worksheetRow</returns>
        private WorksheetRow MakeWorkSheetRow(Record record)
        {
            int currentLevel = GetHierarchichalLevel(record);
            DataRecord dataRowRecord = record as DataRecord;
            GroupByRecord groupRecord = record as GroupByRecord;

            WorksheetRow excelWorkSheetRow = excelWorksheet.Rows[excelWorksheetCounter];
            // Top-level rows keep the worksheet's default outline level and visibility.
            if (record != null && currentLevel > 0)
            {
                if (record.ParentRecord.GetType() == typeof(GroupByRecord))
                {
                    excelWorkSheetRow.Hidden = !record.ParentRecord.IsExpanded;
                }
                else
                {
                    excelWorkSheetRow.Hidden = !record.ParentDataRecord.IsExpanded;
                }

                excelWorkSheetRow.OutlineLevel = currentLevel;
            }
            // Only an exact DataRecord writes cells. Every other record, including a subclass,
            // falls to the group branch.
            if (record != null && record.GetType() == typeof(DataRecord) && dataRowRecord != null)
            {
                for (int count = 0; count < dataRowRecord.Cells.Count; count++)
                {
                    // Null values get their own branch because the next branch calls
                    // Value.GetType(), which needs a non-null value. The null is still written
                    // into the cell.
                    if (dataRowRecord.Cells[count].Value == null &&
                        !dataRowRecord.Cells[count].Field.IsExpandableResolved && dataRowRecord.Cells[count].Field.Visibility == Visibility.Visible)
                    {
                        if (IsActualPositionExist)
                        {
                            // At nesting level 1, a field at grid column 2 lands in Excel column
                            // 3, matching where its header was placed.
                            excelWorkSheetRow.Cells[dataRowRecord.Cells[count].Field.ActualPosition.Column + currentLevel].Value = MitigateExcelInjection(dataRowRecord.Cells[count].Value);
                            excelWorkSheetRow.Cells[dataRowRecord.Cells[count].Field.ActualPosition.Column + currentLevel].CellFormat.WrapText = ExcelDefaultableBoolean.True;
                        }
                        else
                        {
                            excelWorkSheetRow.Cells[count].Value = MitigateExcelInjection(dataRowRecord.Cells[count].Value);
                            excelWorkSheetRow.Cells[count].CellFormat.WrapText = ExcelDefaultableBoolean.True;
                        }
                    }
                    else if (!dataRowRecord.Cells[count].Field.IsExpandableResolved && dataRowRecord.Cells[count].Field.Visibility == Visibility.Visible && dataRowRecord.Cells[count].Value.GetType() != typeof(System.Guid))
                    {
                        if (IsActualPositionExist)
                        {
                            excelWorkSheetRow.Cells[dataRowRecord.Cells[count].Field.ActualPosition.Column + currentLevel].Value = MitigateExcelInjection(dataRowRecord.Cells[count].Value);
                            excelWorkSheetRow.Cells[dataRowRecord.Cells[count].Field.ActualPosition.Column + currentLevel].CellFormat.WrapText = ExcelDefaultableBoolean.True;
                        }
                        else
                        {
                            excelWorkSheetRow.Cells[count].Value = MitigateExcelInjection(dataRowRecord.Cells[count].Value);
                            excelWorkSheetRow.Cells[count].CellFormat.WrapText = ExcelDefaultableBoolean.True;
                        }
                    }
                }
            }
            else
            {
                // The group description is placed in the column equal to the nesting level, so a
                // level-2 group starts in the third column.
                excelWorkSheetRow.Cells[currentLevel].Value = groupRecord.Description;
                // The width of the shaded band follows the field count of the first child record's
                // layout.
                for (int i = 0; i < groupRecord.ChildRecords[0].FieldLayout.Fields.Count; i++)
                {
                    FormatGroupByRecordCells(excelWorkSheetRow, currentLevel, i);
                }
            }
            excelWorksheetCounter++;
            return excelWorkSheetRow;
        }

        private WorksheetRow FormatGroupByRecordCells(WorksheetRow excelWorkSheetRow, int level, int i)
        {
            // Offsetting by level makes the band start in the same column as the group
            // description.
            excelWorkSheetRow.Cells[i + level].CellFormat.BottomBorderColor = Colors.Black;
            excelWorkSheetRow.Cells[i + level].CellFormat.LeftBorderColor = Colors.LightBlue;
            excelWorkSheetRow.Cells[i + level].CellFormat.BottomBorderStyle = CellBorderLineStyle.Dotted;
            excelWorkSheetRow.Cells[i + level].CellFormat.FillPatternForegroundColor = Colors.LightBlue;
            excelWorkSheetRow.Cells[i + level].CellFormat.FillPattern = FillPatternStyle.Solid;

            return excelWorkSheetRow;
        }
        /// <summary>
        /// This method will help to identify our current record hierarcgy level.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        private int GetHierarchichalLevel(Record record)
        {
            int nValue = 0;
            // Counts ancestors, stepping to ParentRecord when it is a GroupByRecord and otherwise
            // to ParentDataRecord. A record whose parent is a top-level group returns 1, and a
            // top-level record returns 0.
            while (record.ParentDataRecord != null || record.ParentRecord != null)
            {
                if (record.ParentRecord.GetType() == typeof(GroupByRecord))
                {
                    nValue++;
                    record = record.ParentRecord;
                }
                else
                {
                    nValue++;
                    record = record.ParentDataRecord;
                }
            }
            return nValue;
        }
        #endregion //Methods
    }
}
