/*
 * Loads the XAML layout for the export view. The expand and collapse helpers and every handler
 * wired to the tree have empty bodies, so tree selection, checking, loading and active-node events
 * run no code here.
 */
namespace Dalrilia.View;
using Dalrilia.ViewModel;
using Infragistics.Windows;
using System.Windows.Controls.Primitives;
using System.Collections;
using System.Windows.Controls;
using System.Windows;
using Infragistics.Controls.Menus;
using System.Collections.Generic;

public partial class ExportForecastDataView : UserControl
{
    public ExportForecastDataView()
    {
        InitializeComponent();
    }

    private void ExpandAll()
    {
    }

    private void CollapseAll()
    {
    }

    /// <summary>
    /// The expandNode flag is passed in to choose between expanding and collapsing the given nodes,
    /// but the body is empty.
    /// </summary>
    private void SetNodeExpandedState(IEnumerable<XamDataTreeNode> nodes, bool expandNode)
    {
    }

    private void TreeView_SelectedNodesCollectionChanged(object sender, NodeSelectionEventArgs e)
    {
    }

    private void TreeView_NodeCheckedChanged(object sender, NodeEventArgs e)
    {
    }
    private void TreeView_Loaded(object sender, RoutedEventArgs e)
    {
    }

    private void TreeView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
    }

    private void TreeView_ActiveNodeChanged(object sender, ActiveNodeChangedEventArgs e)
    {
    }
}
