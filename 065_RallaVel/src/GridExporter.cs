/*
 * Saves a grid's records to a file the user picks in a save dialog. Excel output is an .xlsx
 * workbook written by the Infragistics exporter. Word output is a .docx whose body is one bordered
 * table built with the Open XML SDK. A cancelled dialog writes nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Infragistics.Documents.Excel;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.ExcelExporter;
using Microsoft.Win32;

namespace RallaVel
{
    internal enum GridExporterDocumentType
    {
        Excel,
        Word
    }

    /// <summary>
    /// Exports a grid's records to a file the user picks: an Excel workbook through the grid's
    /// Excel exporter, or a Word document holding one table of the visible fields.
    /// </summary>
    internal static class GridExporter
    {
        public static void ExportGrid(DataPresenterBase grid, GridExporterDocumentType documentType)
        {
            bool excel = documentType == GridExporterDocumentType.Excel;
            var dialog = new SaveFileDialog
            {
                AddExtension = true,
                OverwritePrompt = true,
                DefaultExt = excel ? ".xlsx" : ".docx",
                Filter = excel ? "Excel Workbook (*.xlsx)|*.xlsx" : "Word Document (*.docx)|*.docx",
                InitialDirectory = App.Current.MRUFilePath
            };
            // Returns unless the user confirmed a file name; the dialog has already asked about
            // overwriting an existing file.
            if (dialog.ShowDialog(Application.Current.MainWindow) != true)
                return;
            if (excel)
                new DataPresenterExcelExporter().Export(grid, dialog.FileName, WorkbookFormat.Excel2007);
            else
                WriteWord(grid, dialog.FileName);
        }

        static void WriteWord(DataPresenterBase grid, string fileName)
        {
            var table = new Table(new TableProperties(new TableBorders(
                new TopBorder { Val = BorderValues.Single }, new BottomBorder { Val = BorderValues.Single },
                new LeftBorder { Val = BorderValues.Single }, new RightBorder { Val = BorderValues.Single },
                new InsideHorizontalBorder { Val = BorderValues.Single }, new InsideVerticalBorder { Val = BorderValues.Single })));
            FieldLayout header = null;
            // Only top-level data records are written; other record kinds in Records are skipped.
            foreach (var record in grid.Records.OfType<DataRecord>())
            {
                var fields = record.FieldLayout.Fields.Where(f => f.Visibility == Visibility.Visible).ToList();
                // A header row goes in whenever a record's field layout differs from the previous
                // record's. Layouts A, A, B, A give headers before the first A, before B and
                // before the last A.
                if (!ReferenceEquals(header, record.FieldLayout))
                {
                    header = record.FieldLayout;
                    // Each column is titled by its label, or by its name if it has no label.
                    table.Append(Row(fields.Select(f => (f.Label ?? f.Name)?.ToString())));
                }
                table.Append(Row(fields.Select(f => record.Cells[f]?.Value?.ToString())));
            }
            // Disposing the document writes the package to the file.
            using (var document = WordprocessingDocument.Create(fileName, WordprocessingDocumentType.Document))
            {
                document.AddMainDocumentPart().Document = new Document(new Body(table));
            }
        }

        static TableRow Row(IEnumerable<string> texts)
        {
            // Null texts, such as empty cells or missing labels, become empty runs, so every cell
            // holds one paragraph.
            return new TableRow(texts.Select(t => new TableCell(new Paragraph(new Run(new Text(t ?? string.Empty))))));
        }
    }
}
