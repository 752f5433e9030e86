/*
 * Modal dialog whose OK command is enabled and accepted only while neither the command source nor
 * any element beneath it in the logical tree has a validation error. OK closes it with true and
 * the close command with false. MarkerTypes holds a list assigned by the caller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataExplorer.DAL;

namespace DataExplorer.RatingLevel
{
    public partial class RatingPenaltyWindow : Window
    {
        public RatingPenaltyWindow()
        {
            InitializeComponent();
        }

        void CloseWindowExecuted(object sender, RoutedEventArgs e) => DialogResult = false;

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e) =>
            e.CanExecute = IsValid(sender as DependencyObject);

        /// <summary>
        /// Recurses depth first through logical children, and All stops at the first invalid one.
        /// </summary>
        bool IsValid(DependencyObject obj) => !Validation.GetHasError(obj) && LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(IsValid);

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            btnOk.Focus();
            if (!IsValid(sender as DependencyObject)) return;
            DialogResult = true;
        }

        public IList<MarkerTypeRow> MarkerTypes { get; set; }
    }
}
