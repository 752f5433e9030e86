/*
 * Shows a unit-code catalog, an Excel workbook loaded from the Catalogs folder under the
 * application base directory, in a spreadsheet control. The workbook, active worksheet index,
 * window size and open flag are static, so they are kept between openings of the dialog. Reopening
 * shows the same sheet at the same size without loading the file again. CommonCodeTable builds a
 * lookup from common code to name and symbol, using every worksheet after the first. Selecting a
 * cell shows that row's common code, and the copy button puts the code on the clipboard.
 */
using Infragistics.Controls.Grids;
using Infragistics.Documents.Excel;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Documents;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    /// Dialog showing the catalog of unit codes.
    /// </summary>
    public partial class UnitCatalog : MetroWindow
    {
        #region Fields

        /// <summary>
        /// The file name is fixed, and the path is resolved against the application's base
        /// directory.
        /// </summary>
        private static readonly string Catalog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalogs\\rec20_Rev7e_2010.xlsx");

        /// <summary>
        /// The index outlives the window and is used by LoadCatalog to reopen the last sheet
        /// viewed.
        /// </summary>
        private static int _activeWorksheet;

        private static Dictionary<string, string> _commonCodeTable;

        private static bool _isOpen;

        /// <summary>
        /// The starting size is 1496 by 800. Window_SizeChanged replaces it, so the next instance
        /// opens at the last size.
        /// </summary>
        private static Size _size = new Size(1496, 800);

        private static Workbook _workbook;

        #endregion Fields

        #region Constructors

        public UnitCatalog()
        {
            InitializeComponent();
            LoadCatalog();

            Width = _size.Width;
            Height = _size.Height;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Table of all common codes with their names and symbols.
        /// </summary>
        public static Dictionary<string, string> CommonCodeTable
        {
            get
            {
                // The table is built once and then returned from the cache.
                if (_commonCodeTable != null)
                {
                    return _commonCodeTable;
                }

                if (!File.Exists(Catalog))
                {
                    // The cache is still null here, so a missing file makes this property return
                    // null.
                    return _commonCodeTable;
                }

                _commonCodeTable = new Dictionary<string, string>();
                using (var stream = File.OpenRead(Catalog))
                {
                    // The workbook is loaded again here and replaces any workbook LoadCatalog
                    // already cached.
                    _workbook = Workbook.Load(stream, null);
                }

                // The first worksheet is skipped. On the other sheets, the three columns are found
                // by the exact trimmed header text in the first row, and a sheet missing any of
                // them adds nothing.
                foreach (var worksheet in _workbook.Worksheets.Skip(1))
                {
                    var headerCells = worksheet.Rows.First().Cells;

                    var codeHeader = headerCells.FirstOrDefault(c => c.GetText().Trim() == "Common Code");
                    var nameHeader = headerCells.FirstOrDefault(c => c.GetText().Trim() == "Name");
                    var symbolHeader = headerCells.FirstOrDefault(c => c.GetText().Trim() == "Symbol");

                    if (codeHeader == null || nameHeader == null || symbolHeader == null)
                    {
                        continue;
                    }

                    foreach (var row in worksheet.Rows.Skip(1))
                    {
                        string code = row.Cells[codeHeader.ColumnIndex].GetText();

                        // When a code appears more than once, the first entry wins. The header
                        // row is skipped.
                        if (!_commonCodeTable.ContainsKey(code))
                        {
                            // The value is the name and symbol joined by one space. For example,
                            // name "metre" and symbol "m" give "metre m". An empty symbol leaves a
                            // trailing space.
                            _commonCodeTable.Add(code, row.Cells[nameHeader.ColumnIndex].GetText() + " " + row.Cells[symbolHeader.ColumnIndex].GetText());
                        }
                    }
                }

                return _commonCodeTable;
            }
        }

        public static bool IsCatalogAvailabe
        {
            // True only when the catalog file exists and no catalog dialog is currently open.
            get => !_isOpen && File.Exists(Catalog);
        }

        #endregion Properties

        #region Methods

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Clearing the flag makes the catalog available again after this window closes.
            _isOpen = false;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void CopyBtn_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(tb1.Text))
            {
                return;
            }

            // Copies only the text after the first colon, trimmed. For example, "Cell A5:  MTR"
            // gives "MTR". If there is no colon, IndexOf gives -1, the start becomes 0, and the
            // whole text is copied.
            Clipboard.SetText(tb1.Text.Substring(tb1.Text.IndexOf(':') + 1).Trim());
        }

        private void LoadCatalog()
        {
            try
            {
                // The file is read only on the first opening. Later windows reuse the static
                // workbook.
                if (_workbook == null)
                {
                    using (var stream = File.OpenRead(Catalog))
                    {
                        _workbook = Workbook.Load(stream, null);
                    }
                }

                if (_workbook == null)
                {
                    return;
                }

                Table.Workbook = _workbook;
                Table.ActiveWorksheetChanged += Table_ActiveWorksheetChanged;
                // Reopens the sheet last viewed. The change handler is attached first, so
                // switching sheets afterwards updates the stored index.
                Table.ActiveWorksheet = _workbook.Worksheets[_activeWorksheet];
                Table.ActiveCellChanged += Table_ActiveCellChanged;

                // The flag is set only after loading succeeds. On an exception the error message
                // is shown instead of the grid, and the flag stays false.
                _isOpen = true;
            }
            catch (Exception ex)
            {
                Table.Visibility = Visibility.Collapsed;
                Error.Visibility = Visibility.Visible;
                Error.Text = ex.Message;
            }
        }

        private void Table_ActiveCellChanged(object sender, SpreadsheetActiveCellChangedEventArgs e)
        {
            var activeCell = e.NewValue;

            // Here the header is matched with Contains, not the exact match CommonCodeTable uses.
            // On a sheet without that column the text is left unchanged.
            var codeHeader = Table.ActiveWorksheet.Rows[0].Cells.FirstOrDefault(c => c.GetText().Contains("Common Code"));
            if (codeHeader == null)
            {
                return;
            }

            string cellName = activeCell.ToString().Trim('{', '}');
            var codeCell = Table.ActiveWorksheet.Rows[activeCell.Row].Cells[codeHeader.ColumnIndex];

            tb1.Inlines.Clear();
            tb1.FontWeight = FontWeights.Normal;

            // A row with no code shows just "Cell" and the cell name, with no colon. The copy
            // button would then copy that whole text.
            if (codeCell.GetText().Equals(string.Empty))
            {
                tb1.Text = "Cell " + cellName;
                return;
            }

            var code = new Run(codeCell.GetText())
            {
                FontWeight = FontWeights.Bold
            };

            // The two spaces after the colon are removed by the Trim in CopyBtn_Click.
            tb1.Inlines.Add("Cell " + cellName + ":  ");
            tb1.Inlines.Add(code);
        }

        private void Table_ActiveWorksheetChanged(object sender, SpreadsheetActiveWorksheetChangedEventArgs e)
        {
            // The index of the newly shown sheet is stored for the next opening.
            _activeWorksheet = Table.Workbook.Worksheets.IndexOf(e.NewValue);
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The latest size is stored for the next window.
            _size = e.NewSize;
        }

        #endregion Methods
    }
}
