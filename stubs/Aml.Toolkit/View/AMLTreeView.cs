// Stand-in for the tree controls of the Aml.Toolkit library (not served): a TreeView of the CAEX
// nodes and its search box. They draw nothing of their own.
using System.Windows;
using System.Windows.Controls;

namespace Aml.Toolkit.View
{
    /// <summary>Shows the nodes of an AMLTreeViewModel.</summary>
    public class AMLTreeView : TreeView
    {
    }

    /// <summary>The search box above an AMLTreeView.</summary>
    public class AMLTreeViewSearch : Control
    {
    }
}
