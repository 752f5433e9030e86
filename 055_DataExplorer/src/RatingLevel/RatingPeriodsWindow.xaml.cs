/*
 * Modal list editor for a collection of rating periods held as the DataContext. Commands reorder
 * the selected period with ObservableCollection.Move, delete it, open a RatingPeriodWindow to edit
 * a clone, or create a new period, and the CanExecute handlers enable them based on the current
 * selection. Save closes with true and close with false, but edits are applied to the collection
 * as they happen, so the caller sees them either way.
 */
using DataExplorer.DAL;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataExplorer.RatingLevel
{
    public partial class RatingPeriodsWindow : Window
    {
        public RatingPeriodsWindow() => InitializeComponent();

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            WpfUtilities.HideMinimizeAndMaximizeButtons(this);
        }

        void CloseWindowExecuted(object sender, RoutedEventArgs e) => DialogResult = false;

        void SaveWindowSettingsExecuted(object sender, RoutedEventArgs e) => DialogResult = true;

        /// <summary>
        /// Move-up is allowed only when a row other than the first is selected.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e) =>
            e.CanExecute = lstView.SelectedIndex != -1 && lstView.SelectedIndex > 0;

        /// <summary>
        /// Move-down needs a selected row that is not the last.
        /// </summary>
        private void CommandBinding_CanExecute2(object sender, CanExecuteRoutedEventArgs e) =>
            e.CanExecute = lstView.SelectedIndex != -1 && lstView.SelectedIndex < lstView.Items.Count - 1;

        private void CommandBinding_CanExecute3(object sender, CanExecuteRoutedEventArgs e) =>
            e.CanExecute = lstView.SelectedIndex != -1;

        private void SelectAboveExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ObservableCollection<RatingPeriod> ratingPeriods = DataContext as ObservableCollection<RatingPeriod>;
            if (ratingPeriods == null) return;
            if (lstView.SelectedItem == null) return;
            RatingPeriod selectedItem = (RatingPeriod)lstView.SelectedItem;
            int index = ratingPeriods.IndexOf(selectedItem);
            // Also stops when IndexOf returns -1 because the item is not in the collection.
            if (index <= 0) return;
            ratingPeriods.Move(index, index - 1);
            lstView.ScrollIntoView(selectedItem);
            lstView.Focus();
        }

        private void CommandBinding_SelectBelowExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ObservableCollection<RatingPeriod> ratingPeriods = DataContext as ObservableCollection<RatingPeriod>;
            if (ratingPeriods == null) return;
            if (lstView.SelectedItem == null) return;
            RatingPeriod selectedItem = (RatingPeriod)lstView.SelectedItem;
            int index = ratingPeriods.IndexOf(selectedItem);
            // The last item has nowhere to go.
            if (index >= ratingPeriods.Count - 1) return;
            ratingPeriods.Move(index, index + 1);
            lstView.ScrollIntoView(selectedItem);
            lstView.Focus();
        }

        private void CommandBinding_DeleteExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (lstView.SelectedItem == null) return;
            ObservableCollection<RatingPeriod> ratingPeriods = (DataContext as ObservableCollection<RatingPeriod>);
            if (ratingPeriods != null)
            {
                // The index is read before removal so that the row sliding into that slot can be
                // selected next.
                int targetIndex = lstView.SelectedIndex;
                ratingPeriods.Remove(lstView.SelectedItem as RatingPeriod);

                // Example: with three rows, deleting index 2 leaves two, so 2 equals Count and the
                // previous row, index 1, is selected; deleting the only row gives -1, and nothing
                // is selected.
                if (targetIndex == lstView.Items.Count) targetIndex--;
                if (targetIndex == -1) return;

                lstView.SelectedIndex = targetIndex;
                lstView.ScrollIntoView(lstView.SelectedItem);
                lstView.Focus();
                // The generator returns null when no container has been generated for the item,
                // hence the check; focusing the container puts keyboard focus on the row itself
                // rather than only on the list.
                UIElement uiItem = (UIElement)lstView.ItemContainerGenerator.ContainerFromItem(lstView.SelectedItem);
                if (uiItem != null) uiItem.Focus();
            }
        }

        private void EditExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            EditRatingPeriod();
        }

        private void ListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e) => EditRatingPeriod();

        private void EditRatingPeriod()
        {
            if (lstView.SelectedItem == null) return;
            RatingPeriod ratingPeriod = lstView.SelectedItem as RatingPeriod;
            if (ratingPeriod == null) return;

            RatingPeriodWindow window = new RatingPeriodWindow() { Owner = this };

            // Editing a clone means a cancelled dialog leaves the original untouched; on OK the
            // six fields are copied back one by one onto the original object, which stays in the
            // collection.
            RatingPeriod clone = ratingPeriod.Clone();
            window.DataContext = clone;

            bool? b = window.ShowDialog();
            if (b == true)
            {
                ratingPeriod.Name = clone.Name;
                ratingPeriod.FromDay = clone.FromDay;
                ratingPeriod.ToDay = clone.ToDay;
                ratingPeriod.FromTime = clone.FromTime;
                ratingPeriod.Duration = clone.Duration;
                ratingPeriod.Subperiod = clone.Subperiod;
                lstView.Focus();
            }
        }

        private void NewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            RatingPeriodWindow window = new RatingPeriodWindow() { Owner = this };
            // Defaults: Monday through Sunday, starting at time zero and lasting one day.
            RatingPeriod newRatingPeriod = new RatingPeriod(string.Empty, DayOfWeek.Monday, DayOfWeek.Sunday, default(TimeSpan), new TimeSpan(1, 0, 0, 0), Audit.None);
            window.DataContext = newRatingPeriod;

            bool? b = window.ShowDialog();
            if (b == true)
            {
                (DataContext as ObservableCollection<RatingPeriod>).Add(newRatingPeriod);
                lstView.SelectedItem = newRatingPeriod;
                lstView.ScrollIntoView(newRatingPeriod);
                lstView.Focus();
            }
        }
    }
}
