/*
 * A tree item used for picking records in a formula editor. It wraps a Node and passes one shared
 * FormulaData down to every item it creates. Children are built once, on first read, keeping only
 * nodes that pass the same type test as IsVisible: a type below DcsClient, or one listed in
 * SelectableRecordTypes. IsEnabled allows node categories up to Grouper and excludes the formula's
 * own record node. The parent item is likewise created lazily from ParentNode and cached.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Dalrilia.ViewModel {
    public class FormulaTreeViewItemViewModel : TreeViewItemViewModel {

        public override bool IsEnabled {
            get {
                return (Node.NodeTypeCategory <= NodeTypeCategory.Grouper && Node != FormulaDetails.Record.Node);
            }
            // The assigned value is discarded, so the enabled state is always computed from the
            // node.
            set { ; }
        }

        public override bool IsVisible {
            get {
                return Node.NodeType < NodeType.DcsClient || FormulaDetails.SelectableRecordTypes.Contains(Node.NodeType);
            }
        }
        /// <summary>
        /// Returning null leaves these items unconnected to any forecast explorer.
        /// </summary>
        public override ForecastExplorerViewModel ForecastExplorerVM {
            get {
                return null;
            }
        }

        private ObservableCollection<TreeViewItemViewModel> _children;

        public override ObservableCollection<TreeViewItemViewModel> Children {
            get {
                // The list is cached after the first read, so later changes to Node.Children are
                // not reflected.
                if (_children == null) {
                    List<FormulaTreeViewItemViewModel> children = new List<FormulaTreeViewItemViewModel>();
                    foreach (Node child in Node.Children) {
                        if (child.NodeType < NodeType.DcsClient || FormulaDetails.SelectableRecordTypes.Contains(child.NodeType)) {
                            children.Add(new FormulaTreeViewItemViewModel(child, FormulaData));
                        }
                    }
                    _children = new ObservableCollection<TreeViewItemViewModel>(children);
                }
                return _children;
            }
        }

        private TreeViewItemViewModel _parentTreeViewItemVM;
        public override TreeViewItemViewModel ParentTreeViewItemVM {
            get {
                if (_parentTreeViewItemVM == null) {
                    // A new wrapper around ParentNode, not the item that created this one as a
                    // child. It is cached after the first read.
                    _parentTreeViewItemVM = new FormulaTreeViewItemViewModel(Node.ParentNode, FormulaData);
                }
                return _parentTreeViewItemVM;
            }
        }

        private Model.FormulaData _formulaData;
        public Model.FormulaDetails FormulaDetails {
            get { return FormulaData.FormulaDetails; }
        }
        private Model.FormulaData FormulaData {
            get { return _formulaData; }
        }
        public FormulaTreeViewItemViewModel(Model.Node node, Model.FormulaData formulaData) : base(node) {
            _formulaData = formulaData;
        }
    }
}
