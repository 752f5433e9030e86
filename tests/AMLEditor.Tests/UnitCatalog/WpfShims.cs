// The WPF, MahApps and spreadsheet types that 004's unit catalog window names, for the tests
// only: Mono has no WPF framework, so UnitCatalog.xaml.cs is compiled here over these plain
// types (they draw nothing and hold only what the window's code sets and reads).
using System;
using Infragistics.Documents.Excel;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Derives from the plain Window below, so the window class can keep its MetroWindow base.
    /// </summary>
    public class MetroWindow : System.Windows.Window
    {
    }
}

namespace System.Windows
{
    public class Window
    {
        public double Width { get; set; }
        public double Height { get; set; }
        /// <summary>
        /// Close calls OnClosed directly with EventArgs.Empty, so an override in the window runs
        /// its close handling synchronously within the call.
        /// </summary>
        public void Close() => OnClosed(EventArgs.Empty);
        protected virtual void OnClosed(EventArgs e) { }
    }

    public class RoutedEventArgs : EventArgs { }

    public class SizeChangedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Carries only the new size; no other part of a resize event is kept.
        /// </summary>
        public Size NewSize { get; set; }
    }

    public enum Visibility { Visible, Hidden, Collapsed }

    public struct FontWeight { }

    public static class FontWeights
    {
        /// <summary>
        /// Both weights are the default of an empty struct, so Normal and Bold compare equal and
        /// cannot be told apart.
        /// </summary>
        public static FontWeight Normal => default;
        public static FontWeight Bold => default;
    }

    public static class Clipboard
    {
        /// <summary>
        /// SetText discards the text, so copy actions run without a system clipboard.
        /// </summary>
        public static void SetText(string text) { }
    }
}

namespace System.Windows.Documents
{
    public class Run
    {
        public Run(string text) => Text = text;
        public string Text { get; }
        public FontWeight FontWeight { get; set; }
    }
}

namespace Infragistics.Controls.Grids
{
    public class SpreadsheetCellAddress
    {
        public int Row { get; set; }
    }

    public class SpreadsheetActiveCellChangedEventArgs : EventArgs
    {
        public SpreadsheetCellAddress NewValue { get; set; }
    }

    public class SpreadsheetActiveWorksheetChangedEventArgs : EventArgs
    {
        public Worksheet NewValue { get; set; }
    }

    public class XamSpreadsheet
    {
        public Workbook Workbook { get; set; }
        public Worksheet ActiveWorksheet { get; set; }
        public System.Windows.Visibility Visibility { get; set; }
        /// <summary>
        /// Only the declaring class can raise these field-like events, and it never does.
        /// </summary>
        public event EventHandler<SpreadsheetActiveCellChangedEventArgs> ActiveCellChanged;
        public event EventHandler<SpreadsheetActiveWorksheetChangedEventArgs> ActiveWorksheetChanged;
    }
}

namespace Aml.Editor.Views.Dialogs
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Documents;

    /// <summary>
    /// One type serves every text element the window uses. It holds text, weight, visibility and a
    /// list of inline runs, and draws nothing.
    /// </summary>
    public class TextShim
    {
        public string Text { get; set; }
        public FontWeight FontWeight { get; set; }
        public Visibility Visibility { get; set; }
        /// <summary>
        /// Inlines is a list of object, so Run objects and any other items can be added and read
        /// back in order.
        /// </summary>
        public List<object> Inlines { get; } = new List<object>();
    }

    // What the window's XAML would give it.
    public partial class UnitCatalog
    {
        /// <summary>
        /// Each field is created once along with the window and is never replaced.
        /// </summary>
        private readonly TextShim tb1 = new TextShim();
        private readonly TextShim Error = new TextShim();
        private readonly Infragistics.Controls.Grids.XamSpreadsheet Table = new Infragistics.Controls.Grids.XamSpreadsheet();

        /// <summary>
        /// InitializeComponent does nothing, because the fields above are already set by their
        /// initializers.
        /// </summary>
        private void InitializeComponent() { }
    }
}
