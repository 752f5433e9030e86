/*
 * A modal dialog for entering a charts ratio. The OK command is enabled only while no element in
 * the window's logical tree reports a validation error. Running it first moves focus to the OK
 * button so that a text box still being edited pushes its value into its binding. It then checks
 * the tree again and closes the dialog with a true result. Cancel closes it with a false result.
 * ChartsRatioDataContext holds the ratio value and raises a change notification each time it is
 * set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataExplorer
{
    /// <summary>
    /// Логика взаимодействия для ChartsRatioWindow.xaml
    /// </summary>
    public partial class ChartsRatioWindow : Window
    {
        // ========================================================================
        // CONSTRUCTOR
        // ========================================================================

        public static double MaximumValue = 10;
        /// <summary>
        /// These bounds are public, static and writable, so a change to either one affects every
        /// instance of the window.
        /// </summary>
        public static double MinimumValue = 0.1;

        public ChartsRatioWindow()
        {
            InitializeComponent();
        }

        // ========================================================================
        // METHODS
        // ========================================================================

        #region Methods

        // ........................................................................
        // EVENTS
        // ........................................................................

        #region Events

        /// <summary>
        /// Обработка нажатия кнопки Cancel (Отмена)
        /// </summary>
        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, and that call returns
            // false.
            this.DialogResult = false;
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The sender is the element that owns the command binding, so the check covers that
            // element and everything below it.
            e.CanExecute = IsValidWindow(sender as DependencyObject);
        }

        /// <summary>
        /// Walks the tree depth-first. A node is valid only if it has no error of its own and every
        /// logical child is valid. A node with no children is valid exactly when it has no error
        /// itself.
        /// </summary>
        private Boolean IsValidWindow(DependencyObject parent)
        {
            // Validate all the bindings on the parent
            Boolean valid = !Validation.GetHasError(parent);

            if (!valid)
            {
                // Stops at the first error found, and All also stops at the first invalid child,
                // so no further nodes are visited.
                return valid;
            }

            // Validate all the bindings on the children
            bool allViewsValid = LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>().All(IsValidWindow);

            return allViewsValid;
            
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            //Force the text box value update
            btnOk.Focus();

            // Checks again because the focus change can push a new value through the binding and
            // raise a validation error that was not there when CanExecute ran.
            if (!IsValidWindow(sender as DependencyObject))
            {
                return;
            }

            // A true result closes the dialog and makes ShowDialog return true.
            this.DialogResult = true;
        }

        #endregion

        #endregion
    }

    public class ChartsRatioDataContext : ObservableModel
    {
        private double _chartsRatio;
        public double ChartsRatio
        {
            get => _chartsRatio;
            set
            {
                _chartsRatio = value;
                // Notifies on every assignment, even when the new value equals the old one.
                OnPropertyChanged("ChartsRatio");
            }
        }
    }
}
