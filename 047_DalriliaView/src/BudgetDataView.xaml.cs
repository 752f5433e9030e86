/*
 * Builds parts of a budget data view's layout in code each time a grid's data context changes. The
 * value list grid gets one auto-width column for each value list view model of the control's
 * BudgetDataViewModel, each shown by a ContentPresenter in row 1. The options grid gets one
 * presenter per derivation option, stacked two rows high and placed from the rightmost column
 * leftward. It is filled only when the control's view model asks for the derivation type to be
 * shown.
 */
using Dalrilia.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for BudgetDataView.xaml
    /// </summary>
    public partial class BudgetDataView : UserControl
    {
        public BudgetDataView()
        {
            this.InitializeComponent();
        }

        private void valueListGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Clearing first means a new data context replaces the old columns and presenters
            // instead of adding to them, and a null or foreign context leaves the grid empty.
            valueListGrid.ColumnDefinitions.Clear();
            valueListGrid.Children.Clear();
            // This reads the UserControl's own DataContext, not the grid's, so the columns follow
            // the control's view model.
            BudgetDataViewModel viewModel = this.DataContext as BudgetDataViewModel;
            if (viewModel != null)
            {
                var valueListViewModels = viewModel.ValueListViewModels;
                for (int i = 0; i < valueListViewModels.Count; i++)
                {
                    ColumnDefinition columnDefinition = new ColumnDefinition();
                    columnDefinition.Width = GridLength.Auto;
                    valueListGrid.ColumnDefinitions.Add(columnDefinition);
                    ContentPresenter presenter = new ContentPresenter();
                    presenter.Content = valueListViewModels[i];
                    valueListGrid.Children.Add(presenter);
                    Grid.SetColumn(presenter, i);
                    Grid.SetRow(presenter, 1);
                }
            }
        }

        private void selectionGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void AddOptions()
        {
            BudgetDataViewModel dataViewModel = this.DataContext as BudgetDataViewModel;
            // This returns before the clear, so when the derivation type is hidden, any presenters
            // already in the grid stay.
            if (dataViewModel == null || !dataViewModel.ShowDerivationType)
                return;
            optionsGrid.Children.Clear();
            DerivationViewModel viewModel = (DerivationViewModel)optionsGrid.DataContext;

            // add derivation options
            if (viewModel != null)
            {
                optionsGrid.Children.Clear();
                var optionViewModels = viewModel.DerivationOptionVMs;
                // Each pass adds one child, so the loop ends once every option has a presenter;
                // count is both the next option's index and its slot.
                while (optionViewModels.Count > optionsGrid.Children.Count)
                {
                    int count = optionsGrid.Children.Count;
                    // row value of grid
                    int row;
                    int column;
                    if (dataViewModel.ShowDerivationType)
                    {
                        // The offset of one leaves row 0 of the rightmost column empty: count 0
                        // gives row 1, column 0; count 1 gives row 0, column 1; count 2 gives row
                        // 1, column 1.
                        row = (count + 1) % 2;
                        column = (count + 1) / 2;
                    }
                    else
                    {
                        row = (count) % 2;
                        column = count / 2;
                    }
                    // This mirrors the index so filling runs from the right: with 4 columns,
                    // column 0 becomes 3 and column 1 becomes 2.
                    column = optionsGrid.ColumnDefinitions.Count - 1 - column;
                    var presenter = new ContentPresenter();
                    presenter.Content = optionViewModels[count];
                    presenter.HorizontalAlignment = HorizontalAlignment.Right;
                    presenter.MinWidth = 150;
                    optionsGrid.Children.Add(presenter);
                    if (dataViewModel.IsConsolidation && optionViewModels[count] is ShowDetailsViewModel)
                    {
                        // The presenter is collapsed rather than skipped, so it still takes its
                        // slot and later options keep their positions.
                        presenter.Visibility = Visibility.Collapsed;
                    }
                    Grid.SetColumn(presenter, column);
                    Grid.SetRow(presenter, row);
                }

            }
        }

        private void optionsGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            AddOptions();
        }
    }
}
