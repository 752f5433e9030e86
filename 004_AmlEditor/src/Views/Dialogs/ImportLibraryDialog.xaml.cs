/*
 * Code-behind for the library import dialog, which hosts a grid named ImportLibraryGrid and is
 * bound to either a single-file or a multiple-file import view model. Both view-model constructors
 * chain to the parameterless one, so the grid handlers are wired before the data context is set,
 * and the window closes when the view model reports a Result change. Records are expanded and
 * scrolled into view as the grid initializes them, and every expand or collapse forces the grid to
 * redo its layout.
 */
using System.ComponentModel;
using System.Windows;
using Aml.Editor.ViewModels.CAEXEditors;
using Infragistics.Windows.DataPresenter.Events;

namespace Aml.Editor.Views.Dialogs
{
    /// <summary>
    ///     Interaktionslogik für ImportLibraryDialog.xaml
    /// </summary>
    public partial class ImportLibraryDialog
    {
        public ImportLibraryDialog()
        {
            InitializeComponent();
            ImportLibraryGrid.RecordExpanded += ImportLibraryGrid_RecordExpanded;
            ImportLibraryGrid.RecordCollapsed += ImportLibraryGrid_RecordCollapsed;
            ImportLibraryGrid.SizeChanged += ImportLibraryGrid_SizeChanged;
            ImportLibraryGrid.RecordAdded += ImportLibraryGrid_RecordAdded;
        }

        private void ImportLibraryGrid_RecordAdded(object sender, RecordAddedEventArgs e)
        {
        }

        private static void ImportLibraryGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Collapsing changes the grid's content height, so measure and arrange are invalidated to
        /// make the layout recompute.
        /// </summary>
        private void ImportLibraryGrid_RecordCollapsed(object sender, RecordCollapsedEventArgs e)
        {
            ImportLibraryGrid.InvalidateMeasure();
            ImportLibraryGrid.InvalidateArrange();
        }

        /// <summary>
        /// Expanding adds child rows, so the grid is made to measure and arrange again as on
        /// collapse.
        /// </summary>
        private void ImportLibraryGrid_RecordExpanded(object sender, RecordExpandedEventArgs e)
        {
            ImportLibraryGrid.InvalidateMeasure();
            ImportLibraryGrid.InvalidateArrange();
        }

        /// <summary>
        /// The chained parameterless constructor loads the XAML and attaches the grid handlers
        /// first; only then is the view model bound and watched for Result.
        /// </summary>
        public ImportLibraryDialog(LibraryImportFromFileViewModel viewModel) : this()
        {
            DataContext = viewModel;
            PropertyChangedEventManager.AddHandler(viewModel, ViewModelPropertyChanged, "Result");
        }

        public ImportLibraryDialog(LibraryImportFromMultipleFileViewModel viewModel) : this()
        {
            DataContext = viewModel;
            PropertyChangedEventManager.AddHandler(viewModel, ViewModelPropertyChanged, "Result");
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Result") Close();
        }

        private void XamDataGrid_InitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            // Records that are already expanded are left as they are and not scrolled to.
            if (e.Record.IsExpanded)
                return;

            // Each record starts expanded, so the imported hierarchy is shown fully open.
            e.Record.IsExpanded = true;

            ImportLibraryGrid.BringRecordIntoView(e.Record);
        }
    }
}
