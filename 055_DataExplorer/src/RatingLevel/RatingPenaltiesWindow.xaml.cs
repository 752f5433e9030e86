/*
 * Lets the user add, edit and delete rating penalties in a dialog. Initialize wraps the caller's
 * penalties, each with its marker type description, into the data context's collection. Edits then
 * happen on that collection, and the caller reads the result back through RatingPenalties. Add and
 * Edit open a RatingPenaltyWindow on a separate object and copy the result in only when that
 * dialog returns true, so cancelling leaves the list as it was.
 */
using DataExplorer.DAL;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System;

namespace DataExplorer.RatingLevel
{
    /// <summary>
    /// Interaction logic for RatingPenaltiesWindow.xaml
    /// </summary>
    public partial class RatingPenaltiesWindow : Window
    {
        #region Constructor

        public RatingPenaltiesWindow()
        {
            InitializeComponent();
        }
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Done here because the native window handle exists only once the source is
            // initialized.
            WpfUtilities.HideMinimizeAndMaximizeButtons(this);
        }
        /// <summary>
        /// Does nothing when the DataContext is not a RatingPenaltiesDataContext. Each penalty is
        /// wrapped from its Clone, so the caller's objects are not edited in place.
        /// </summary>
        public void Initialize(IList<MarkerTypeRow> markerTypes, List<RatingPenalty> ratingPenalties)
        {
            if (this.DataContext is RatingPenaltiesDataContext context == false)
            {
                return;
            }
            context.Init(markerTypes, new ObservableCollection<RatingPenaltyWithDescription>(ratingPenalties.Select(x => new RatingPenaltyWithDescription(markerTypes, x.Clone()))));
        }
        public List<RatingPenalty>? RatingPenalties
        {
            get
            {
                // Every item is a RatingPenaltyWithDescription and so passes OfType. Each one goes
                // through Clone as a RatingPenalty, which makes the returned list separate from
                // the bound collection. Returns null when the DataContext is not a
                // RatingPenaltiesDataContext.
                return (DataContext as RatingPenaltiesDataContext)?.RatingPenalties.OfType<RatingPenalty>().Select(x => x.Clone()).ToList();
            }
        }
        #endregion

        #region Events

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the dialog and becomes the return value of ShowDialog.
            DialogResult = false;
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        #endregion

        #region ICommands

        /// <summary>
        /// Enables the commands bound here only while a row is selected.
        /// </summary>
        private void CommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = lstView.SelectedIndex != -1;
        }
        private void CommandBindingExecutedDelete(object sender, ExecutedRoutedEventArgs e)
        {
            if (lstView.SelectedItem == null)
            {
                return;
            }

            if (this.DataContext is RatingPenaltiesDataContext context == false)
            {
                return;
            }

            ObservableCollection<RatingPenaltyWithDescription> ratingPenalties = context.RatingPenalties;
            if (ratingPenalties != null)
            {
                // The index is read before removal so that the row moving into the same slot gets
                // selected next.
                int selectedIndex = lstView.SelectedIndex;

                ratingPenalties.Remove(lstView.SelectedItem as RatingPenaltyWithDescription);

                // Removing the last row leaves the index one past the end. With three rows and
                // index 2 removed, Count becomes 2, so the index drops to 1. Removing the only row
                // gives 0, then -1, and nothing is selected.
                if (selectedIndex == lstView.Items.Count)
                {
                    --selectedIndex;
                }

                if(selectedIndex == -1)
                {
                    return;
                }

                lstView.SelectedIndex = selectedIndex;

                lstView.ScrollIntoView(lstView.SelectedItem);

                lstView.Focus();

                // Focuses the selected row's own container as well as the list. The container is
                // null when the row has not been generated yet.
                UIElement? uIElement = (UIElement?)lstView.ItemContainerGenerator.ContainerFromItem(lstView.SelectedItem);
                uIElement?.Focus();
            }
        }
        private void CommandBindingExecutedEdit(object sender, ExecutedRoutedEventArgs e)
        {
            EditRatingPenalty();
        }

        private void lstView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditRatingPenalty();
        }

        private void EditRatingPenalty()
        {
            if (lstView.SelectedItem == null)
            {
                return;
            }

            RatingPenaltyWithDescription ratingPenalty = lstView.SelectedItem as RatingPenaltyWithDescription;
            if (ratingPenalty == null)
            {
                return;
            }

            RatingPenaltyWindow window = new RatingPenaltyWindow()
            {
                Owner = this,
            };
            // The dialog edits a copy, and only MarkerType and Penalty are copied back on OK.
            // Assigning MarkerType refreshes Type through that class's change handler when the
            // change is reported.
            RatingPenaltyWithDescription newRatingPenalty = ratingPenalty.Clone();
            if (this.DataContext is RatingPenaltiesDataContext context == false)
            {
                return;
            }
            window.MarkerTypes = context.MarkerTypes;
            window.DataContext = newRatingPenalty;
            bool? windowResult = window.ShowDialog();
            if (windowResult == true)
            {
                ratingPenalty.MarkerType = newRatingPenalty.MarkerType;
                ratingPenalty.Penalty = newRatingPenalty.Penalty;
                lstView.Focus();
            }
        }
        private void CommandBindingExecutedAdd(object sender, ExecutedRoutedEventArgs e)
        {
            RatingPenaltyWindow window = new RatingPenaltyWindow()
            {
                Owner = this,
            };
            // Starting values for a new penalty. The object is wrapped and added only after the
            // dialog returns true.
            RatingPenalty ratingPenalty = new RatingPenalty()
            {
                MarkerType = 2,
                Penalty = 5d
            };
            if (this.DataContext is RatingPenaltiesDataContext context == false)
            {
                return;
            }
            window.MarkerTypes = context.MarkerTypes;
            window.DataContext = ratingPenalty;
            bool? result = window.ShowDialog();
            if (result == true)
            {
                // Wrapping looks up the row whose ID matches MarkerType, and throws if MarkerTypes
                // has no such row.
                RatingPenaltyWithDescription newRatingPenalty = new RatingPenaltyWithDescription(context.MarkerTypes, ratingPenalty);
                context.RatingPenalties.Add(newRatingPenalty);

                lstView.SelectedItem = newRatingPenalty;

                lstView.ScrollIntoView(newRatingPenalty);

                lstView.Focus();
            }
        }
        #endregion
    }
}
