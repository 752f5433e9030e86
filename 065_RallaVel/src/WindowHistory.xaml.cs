/*
 * Shows a history document in a grid. The constructor binds a History view model as both data
 * context and grid source, and OpenFile loads a history file into that model and records its name.
 * The grid's load handler hides the column-header sort indicators, and SaveFile does nothing but
 * report success.
 */
using Infragistics.Windows;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for WindowHistory.xaml
    /// </summary>
    internal partial class WindowHistory : WindowDoc
    {
        History _viewModel;

        public WindowHistory()
        {
            InitializeComponent();

            _viewModel = new History();
            DataContext = _viewModel;
            xamDataGrid1.DataSource = _viewModel;
        }

        public bool SaveFile()
        {
            return true; // no saving of history
        }

        /// <summary>
        /// Loads before setting FileName, so if the load throws, the previous name stays in place.
        /// </summary>
        public override void OpenFile(string filename)
        {
            _viewModel.LoadHistoryFile(filename);
            FileName = filename;
        }

        private void CanAlwaysExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void OnFileSaveAs(object sender, ExecutedRoutedEventArgs e)
        {
            SaveAs();
        }

        private void xamDataGrid1_Loaded(object sender, RoutedEventArgs e)
        {
            // Finds the first header label in the grid's visual tree. Its parent is treated as the
            // header row, whose children are searched for sort indicators.
            var visureColClick = Utilities.GetDescendantFromType(xamDataGrid1, typeof(LabelPresenter), false) as LabelPresenter;
            if (visureColClick == null)
                return;
            var header = visureColClick.Parent;
            var count = VisualTreeHelper.GetChildrenCount(header);

            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(header, i);
                var sortInd = Utilities.GetDescendantFromName(child, "SortIndicator") as SortIndicator;
                if (sortInd != null)
                    sortInd.Visibility = Visibility.Collapsed;
            }
        }

    }
}
