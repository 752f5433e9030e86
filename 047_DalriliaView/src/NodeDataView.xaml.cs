/*
 * Drives a report area made of a tree grid, a flat grid and a content panel, all reacting to
 * data-context changes. Each grid gets its field layouts rebuilt from the "master" or "pnlmaster"
 * resource when its context changes. The layout-assigning handlers then put every item on that
 * single layout. The content panel keeps one scroll-wrapped presenter per record or P&L section
 * view model in its Children, which serves as a cache of views. It shows only the presenter bound
 * to the current view model and moves the scroll bar and panel between grid rows by view-model
 * type.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Dalrilia.Model;
using Dalrilia.ViewModel;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;

namespace Dalrilia.View
{
	public partial class NodeDataView : UserControl
	{
		public NodeDataView()
		{
			this.InitializeComponent();
		}

		private void xamDataGrid2_AssigningFieldLayoutToItem(object sender, AssigningFieldLayoutToItemEventArgs e)
		{
            // Whatever its type, every item gets layout 0, the only one InitFieldLayout leaves in
            // the collection.
            e.FieldLayout = (sender as DataPresenterBase).FieldLayouts[0];
		}

        private void xamDataGrid2_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The explicit cast throws if this handler is attached to anything but a XamTreeGrid.
            XamTreeGrid treeGrid = (XamTreeGrid)sender;
            InitFieldLayout(treeGrid);
        }
        private void XamDataGrid1_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            XamDataGrid xdg = (XamDataGrid)sender;
            InitFieldLayout(xdg);
        }
        private void XamDataGrid1_AssigningFieldLayoutToItem(object sender, AssigningFieldLayoutToItemEventArgs e)
        {
            e.FieldLayout = (sender as DataPresenterBase).FieldLayouts[0];
        }
        private void InitFieldLayout(XamTreeGrid xamTreeGrid)
        {
            // Clear the FieldLayouts in case a CollectionView or the raw CLR type source is reset.
            xamTreeGrid.FieldLayouts.Clear();

            // The 'as' cast yields null if the resource is missing or is not a FieldLayout.
            xamTreeGrid.FieldLayouts.Add(this.grdReport.Resources["master"] as FieldLayout);
            xamTreeGrid.FieldLayouts[0].Key = "master";
            // The data context itself becomes the source; null passes the cast, but a
            // non-enumerable context throws.
            xamTreeGrid.DataSource = (System.Collections.IEnumerable)xamTreeGrid.DataContext;
            xamTreeGrid.FieldLayoutSettings.ExpansionIndicatorDisplayMode = ExpansionIndicatorDisplayMode.CheckOnExpand;
            // Expands all records, including nested ones, so the tree opens fully after each data
            // change.
            xamTreeGrid.Records.ExpandAll(true);
        }
        private void InitFieldLayout(XamDataGrid xamDataGrid)
        {
            // Clear the FieldLayouts in case a CollectionView or the raw CLR type source is reset.
            xamDataGrid.FieldLayouts.Clear();

            // Same rebuild as the tree-grid overload, but with the "pnlmaster" layout and no
            // expansion settings.
            xamDataGrid.FieldLayouts.Add(this.grdReport.Resources["pnlmaster"] as FieldLayout);
            xamDataGrid.FieldLayouts[0].Key = "pnlmaster";
            xamDataGrid.DataSource = (System.Collections.IEnumerable)xamDataGrid.DataContext;
        }
        private void contentGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var vm = contentGrid.DataContext as NodeViewModel;
            // A null or non-NodeViewModel context hides the whole panel.
            if (vm == null)
            {
                contentGrid.Visibility = Visibility.Collapsed;
                return;
            }
            contentGrid.Visibility = Visibility.Visible;
            bool ispassed = false;
            // Shows the child bound to the current view model and collapses the rest; children of
            // other types keep boundData null and are collapsed.
            foreach (UIElement view in contentGrid.Children)
            {
                object boundData = null;
                if (view is ScrollViewer)
                {

                    // The ScrollViewers added below each wrap a ContentPresenter whose Content is
                    // the view model.
                    boundData = ((view as ScrollViewer).Content as ContentPresenter).Content;
                }
                else if (view is ContentPresenter)
                {
                    boundData = (view as ContentPresenter).Content;
                }

                // boundData is typed object, so this is a reference comparison: only the same
                // view-model instance matches.
                if (vm == boundData)
                {
                    view.Visibility = Visibility.Visible;
                    ispassed = true;
                }
                else
                {
                    view.Visibility = Visibility.Collapsed;
                }
            }
            // A cached view was found, so only the row layout is applied and nothing new is
            // created.
            if (ispassed)
            {
                // Record and P&L section view models hide the scroll bar in row 1 and put the
                // panel in row 2.
                if (vm is RecordViewModel || (vm is SectionViewModel && (vm as SectionViewModel).Section is PnLSection == true))
                {
                    this.ScrollBar.Visibility = Visibility.Collapsed;
                    Grid.SetRow(ScrollBar, 1);
                    contentGrid.Visibility = Visibility.Visible;
                    Grid.SetRow(contentGrid, 2);
                    return;
                }
                else if (vm is ForecastViewModel)
                {
                    this.ScrollBar.Visibility = Visibility.Visible;
                    Grid.SetRow(ScrollBar, 2);
                }
                contentGrid.Visibility = Visibility.Collapsed;
                Grid.SetRow(contentGrid, 1);
                return;
            }

            // No cached view exists yet, so record and P&L section view models get the same row
            // layout plus a new presenter.
            if (vm is RecordViewModel || (vm is SectionViewModel && (vm as SectionViewModel).Section is PnLSection == true))
            {
                this.ScrollBar.Visibility = Visibility.Collapsed;
                Grid.SetRow(ScrollBar, 1);

                contentGrid.Visibility = Visibility.Visible;
                Grid.SetRow(contentGrid, 2);

                // The presenter's Content is what the loop above compares on later context
                // changes.
                ContentPresenter presenter = new ContentPresenter();
                presenter.Content = vm;
                presenter.Focusable = false;

                ScrollViewer viewer = new ScrollViewer();
                viewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                viewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                viewer.Content = presenter;

                // Adding the viewer to Children caches it, so later changes back to this view
                // model reuse it.
                contentGrid.Children.Add(viewer);

                return;
            }
            else if (vm is ForecastViewModel)
            {
                this.ScrollBar.Visibility = Visibility.Visible;
                Grid.SetRow(ScrollBar, 2);
            }
            // For types other than ForecastViewModel, the scroll bar's visibility is left as it
            // was.
            contentGrid.Visibility = Visibility.Collapsed;
            Grid.SetRow(contentGrid, 1);

        }
    }
}
