/*
 * Modal dialog whose OK command is enabled only while neither the command source nor any logical
 * descendant has a validation error; OK then closes it with true, and the close command with
 * false.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataExplorer.RatingLevel
{
    public partial class RatingPeriodWindow : Window
    {
        public RatingPeriodWindow()
        {
            InitializeComponent();
        }

        void CloseWindowExecuted(object sender, RoutedEventArgs e) => DialogResult = false;

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e) =>
            e.CanExecute = IsValid(sender as DependencyObject);

        bool IsValid(DependencyObject obj) => !Validation.GetHasError(obj) && LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(IsValid);

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Moving focus to the button lets bindings that update on lost focus commit their
            // values before validity is checked.
            btnOk.Focus();
            if (!IsValid(sender as DependencyObject)) return;
            DialogResult = true;
        }
    }
}
