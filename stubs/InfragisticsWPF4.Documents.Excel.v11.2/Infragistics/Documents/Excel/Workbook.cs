// Stand-in for the Infragistics Excel engine (Infragistics.Documents.Excel, v11.2), which no served package
// provides. Workbook: worksheets held in memory and written by Save as .xls (Excel97To2003) or .xlsx
// (Excel2007) through the served NPOI package.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Infragistics.Documents.Excel
{
    /// <summary>
    /// Keeps worksheets in a list in the order they were added; Save builds a new NPOI workbook of
    /// the current format, writes every sheet into it with one style cache shared by all sheets,
    /// and leaves the given stream open.
    /// </summary>
    public enum WorkbookFormat
    {
        Excel97To2003,
        Excel2007
    }

    public partial class Workbook
    {
        private readonly WorksheetCollection _worksheets;
        private WorkbookFormat _currentFormat = WorkbookFormat.Excel97To2003;

        public Workbook()
        {
            _worksheets = new WorksheetCollection(this);
        }

        public Workbook(WorkbookFormat format)
            : this()
        {
            _currentFormat = format;
        }

        /// <summary>The culture values are written in.</summary>
        public System.Globalization.CultureInfo Culture { get; set; }

        public WorkbookFormat CurrentFormat
        {
            get { return _currentFormat; }
        }

        public WorksheetCollection Worksheets
        {
            get { return _worksheets; }
        }

        public void SetCurrentFormat(WorkbookFormat format)
        {
            _currentFormat = format;
        }

        public void Save(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Save(stream);
            }
        }

        /// <summary>Writes the workbook in the current format; the stream stays open.</summary>
        public void Save(Stream stream)
        {
            IWorkbook book = _currentFormat == WorkbookFormat.Excel2007 ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            var styles = new Dictionary<string, ICellStyle>();
            foreach (Worksheet worksheet in _worksheets)
            {
                worksheet.WriteTo(book, book.CreateSheet(worksheet.Name), styles);
            }
            book.Write(stream, true);
        }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> _items = new List<Worksheet>();
        private readonly Workbook _owner;

        internal WorksheetCollection(Workbook owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public Worksheet this[int index]
        {
            get { return _items[index]; }
        }

        public Worksheet this[string name]
        {
            get { return _items.Find(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public bool Exists(string name)
        {
            return this[name] != null;
        }

        public int IndexOf(Worksheet worksheet)
        {
            return _items.IndexOf(worksheet);
        }

        public void Remove(Worksheet worksheet)
        {
            _items.Remove(worksheet);
        }

        public Worksheet Add(string name)
        {
            Worksheet worksheet = new Worksheet(name) { Workbook = _owner };
            _items.Add(worksheet);
            return worksheet;
        }

        public IEnumerator<Worksheet> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
