/*
 * Tree item that wraps a model Node: its view model comes from the factory for the node's
 * ForecastEntity, or is null when no node is given.
 */
using Dalrilia.Model;
using System.Windows.Controls;

namespace Dalrilia.ViewModel
{
    public class IntegrationNodeTreeViewModel : IntegrationTreeViewItemViewModel
    {
        public NodeViewModel ViewModel { get; set; }

        public IntegrationNodeTreeViewModel(IntegrationTreeViewItemViewModel parent, Node node)
            : base(parent)
        {
            ViewModel = node == null ? null : ViewModelFactory.GetNodeViewModel(node.ForecastEntity);
        }
    }
}
