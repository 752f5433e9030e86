/*
 * Code-behind that fills two grids from the RecordViewModel in this control's DataContext whenever
 * the data context changes. The data grid holds one ContentPresenter per node view model. These
 * presenters are created in a single pass from the detailed budget list plus the record details,
 * and later changes only toggle which presenters are visible. The options grid is cleared and
 * refilled with one auto-width column per option. Both handlers read this control's DataContext,
 * not the sender's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilia.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for RecordDataView.xaml
    /// </summary>
    public partial class RecordDataView : UserControl
    {
        public RecordDataView()
        {
            this.InitializeComponent();
        }

        private void mainGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            RecordViewModel recordViewModel = this.DataContext as RecordViewModel;
            if (recordViewModel == null)
            {
                return;
            }

            // With no budget data, every existing presenter is hidden and none are created.
            if (recordViewModel.BudgetDataVMs.Count == 0)
            {
                foreach (UIElement presenter in dataGrid.Children)
                {
                    presenter.Visibility = Visibility.Collapsed;
                }

                return;
            }

            NodeViewModel recordDetailsVM = recordViewModel.RecordDetailsVM;

            // Builds the list of nodes to show: the record details go first or last according to
            // DisplayRecordDetailsFirst, with the budget data in between.
            List<BudgetDataViewModel> tempBudgetDataViewModel = new List<BudgetDataViewModel>(recordViewModel.BudgetDataVMs);
            List<NodeViewModel> displayedNodeVMs = new List<NodeViewModel>();

            if (recordViewModel.DisplayRecordDetailsFirst && recordDetailsVM != null)
            {
                displayedNodeVMs.Add(recordDetailsVM);
            }

            displayedNodeVMs.AddRange(tempBudgetDataViewModel);

            if (!recordViewModel.DisplayRecordDetailsFirst && recordDetailsVM != null)
            {
                displayedNodeVMs.Add(recordDetailsVM);
            }

            var hasChild = false;
            foreach (var child in dataGrid.Children)
            {
                // A presenter is shown when its content is the record details or any node in the
                // display list. Every other child, including children that are not
                // ContentPresenters, is collapsed.
                if (child is ContentPresenter && (((ContentPresenter)child).Content == recordDetailsVM ||
                    displayedNodeVMs.Contains<object>(((ContentPresenter)child).Content)))
                {
                    ((UIElement)child).Visibility = Visibility.Visible;
                    hasChild = true;
                }
                else
                {
                    ((UIElement)child).Visibility = Visibility.Collapsed;
                }
            }

            // The presenters already exist from an earlier pass, so only the value lists of the
            // current budget data are refreshed.
            if (hasChild)
            {
                foreach (BudgetDataViewModel bdvm in recordViewModel.BudgetDataVMs)
                {
                    foreach (ValueListViewModel vlvm in bdvm.ValueListViewModels)
                    {
                        vlvm.RefreshCollection();
                    }
                }
            }
            else
            {
                // No presenter matched, so presenters are created for the full detailed list, in
                // the same first-or-last order. Later passes can then show subsets of these
                // without rebuilding them.
                List<NodeViewModel> displayedDetailedNodeVMs = new List<NodeViewModel>();

                if (recordViewModel.DisplayRecordDetailsFirst && recordDetailsVM != null)
                {
                    displayedDetailedNodeVMs.Add(recordDetailsVM);
                }

                displayedDetailedNodeVMs.AddRange(recordViewModel.DetailedBudgetDataVMs);

                if (!recordViewModel.DisplayRecordDetailsFirst && recordDetailsVM != null)
                {
                    displayedDetailedNodeVMs.Add(recordDetailsVM);
                }

                foreach (NodeViewModel nodeVM in displayedDetailedNodeVMs)
                {
                    ContentPresenter cp = new ContentPresenter();
                    cp.Content = nodeVM;
                    // The binding has no explicit source, so the IsEnabled path resolves against
                    // the presenter's data context.
                    cp.SetBinding(ContentPresenter.IsEnabledProperty, new System.Windows.Data.Binding("IsEnabled"));
                    dataGrid.Children.Add(cp);

                    // Nodes from the detailed list that are not in the current display list are
                    // created but hidden, so a later context can reveal them.
                    if (!displayedNodeVMs.Contains(nodeVM))
                    {
                        cp.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
        
        private void optionGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            RecordViewModel recordViewModel = this.DataContext as RecordViewModel;
            if (recordViewModel == null)
            {
                return;
            }

            optionsGrid.Children.Clear();

            var recordOptions = recordViewModel.RecordOptionVMs;
            // A null options list leaves the grid empty.
            if (recordOptions == null)
            {
                return;
            }

            // The grid starts empty, so the child count doubles as the index and column of the
            // next option. For example, three options land in columns 0, 1 and 2 of row 0.
            while (recordOptions.Count > optionsGrid.Children.Count)
            {
                int i = optionsGrid.Children.Count;
                ColumnDefinition widthOfColumn = new ColumnDefinition();
                widthOfColumn.Width = GridLength.Auto;
                optionsGrid.ColumnDefinitions.Add(widthOfColumn);
                ContentPresenter cp = new ContentPresenter();
                cp.Content = recordOptions[i];
                optionsGrid.Children.Add(cp);
                Grid.SetColumn(cp, i);
                Grid.SetRow(cp, 0);
            }
        }
    }
}
