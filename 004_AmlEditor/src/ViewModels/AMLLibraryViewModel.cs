using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Aml.Engine.CAEX;
using Aml.Toolkit.ViewModel;

namespace Aml.Editor.ViewModels
{
    /// <summary>
    /// The editor's tree of one library or hierarchy of the document: the toolkit's tree with the
    /// editor's edit, search and selection state.
    /// </summary>
    public class AMLLibraryViewModel : AMLTreeViewModel
    {
        private bool _isEditable = true;
        private bool _isSearchEnabled = true;

        public AMLLibraryViewModel(AMLNodeViewModel rootNode, HashSet<string> caexTagNames)
            : base(rootNode.CAEXNode, caexTagNames)
        {
        }

        /// <summary>Elements may be added, deleted and renamed in the tree.</summary>
        public bool IsEditable
        {
            get => _isEditable;
            set { _isEditable = value; RaisePropertyChanged(nameof(IsEditable)); }
        }

        public bool IsSearchEnabled
        {
            get => _isSearchEnabled;
            set { _isSearchEnabled = value; RaisePropertyChanged(nameof(IsSearchEnabled)); }
        }

        /// <summary>A tree that is not editable takes no paste.</summary>
        public bool IsReadonly => !IsEditable;

        /// <summary>The CAEX object of the selected node.</summary>
        public CAEXWrapper SelectedCAEXObject => SelectedNode?.CAEXObject;

        /// <summary>The selected nodes; the tree selects one node at a time.</summary>
        public IEnumerable<AMLNodeViewModel> SelectedElements =>
            SelectedNode == null ? Enumerable.Empty<AMLNodeViewModel>() : new[] { SelectedNode };

    }
}
