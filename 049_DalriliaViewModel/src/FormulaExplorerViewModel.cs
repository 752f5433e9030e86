/*
 * Forecast explorer used to pick records for a formula. Its tree has a single root for the
 * forecast node, built with the formula's data. Drag-and-drop and the context menu are turned off,
 * and only the formula's selectable record types are displayed. A selection is passed back to the
 * owning formula view model only if its node type is selectable; any other selection leaves the
 * earlier choice unchanged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Dalrilia.Common;

namespace Dalrilia.ViewModel
{
    public class FormulaExplorerViewModel : ForecastExplorerViewModel
    {
        private FormulaViewModel _formulaViewModel;

        public override IEnumerable<NodeType> DisplayedRecordTypes
        {
            get
            {
                return _formulaViewModel.FormulaDetails.SelectableRecordTypes;
            }
        }

        public override bool IsDraggable { get { return false; } }

        public override bool HasContextMenu { get { return false; } }

        /// <summary>
        /// A new collection with a new root item is built on every get, so each read yields a fresh
        /// tree.
        /// </summary>
        public override ObservableCollection<TreeViewItemViewModel> SelectionTree
        {
            get
            {
                return new ObservableCollection<TreeViewItemViewModel>
                {
                    // add root 
                    new FormulaTreeViewItemViewModel(Forecast.Node, _formulaViewModel.FormulaData)
                };
            }
        }


        public FormulaExplorerViewModel
            (FormulaViewModel formulaViewModel) : base(formulaViewModel.Forecast)
        {
            _formulaViewModel = formulaViewModel;
        }

        public void DoubleClicked()
        {
            _formulaViewModel.DoubleClicked();
        }

        /// <summary>
        /// Assumes a current selection exists, because SelectedItemVM.Node is read without a null
        /// check.
        /// </summary>
        internal override void SelectedItemChanged()
        {
            if (_formulaViewModel.FormulaDetails.SelectableRecordTypes.Contains(SelectedItemVM.Node.NodeType))
            {
                _formulaViewModel.SelectedTreeNode = SelectedItemVM.Node;
            }
        }
    }
}
