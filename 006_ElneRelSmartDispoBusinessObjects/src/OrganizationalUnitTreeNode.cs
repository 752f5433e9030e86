/*
 * Mirrors the organizational unit hierarchy as bindable tree nodes. Each node listens to its
 * unit's PropertyChanged and rebuilds its child nodes when Children changes, unhooking the old
 * subtree first so stale nodes stop reacting. The internChildrenChange flag separates those
 * rebuilds from additions made from outside, which alone write a new parent through
 * Common.DatabaseHelper. Expanding, collapsing and lookup walk the subtree recursively.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public delegate void OrganizationalUnitTreeNodeRefreshHandler(OrganizationalUnitTreeNode sender);
}

namespace ElneRel.SmartDispo.BusinessObjects
{
	using System.Collections.Specialized;

	/// <summary>
	/// Tree view-model of the organizational units, built like CategoryTreeNode: a node pulls its
	/// whole subtree from OrganizationalUnit.Children, and a unit added to a node from outside
	/// (such as by a drag) is re-parented through the data helper.
	/// </summary>
	public class OrganizationalUnitTreeNode : NotifyBase
	{
		private OrganizationalUnit _unit;

		protected ObservableCollectionEx<OrganizationalUnitTreeNode> _children;

		private bool _IsExpanded;

		private bool _IsSelected;

		private OrganizationalUnitTreeNode _parent;

		/// <summary>
		/// True while PullChildrens fills _children, so the resulting Add events are not taken as
		/// re-parenting.
		/// </summary>
		private bool internChildrenChange;

		/// <summary>
		/// Leaves _unit null, so such a node never re-parents anything, has no unit handler, and
		/// lookups pass over it.
		/// </summary>
		public OrganizationalUnitTreeNode()
		{
			_children = new ObservableCollectionEx<OrganizationalUnitTreeNode>();

			_children.CollectionChanged += _children_CollectionChanged;
		}

		/// <summary>
		/// unit must not be null, since its PropertyChanged is subscribed at once. Each child node
		/// built by PullChildrens runs this constructor in turn, so building one node builds its
		/// whole subtree.
		/// </summary>
		public OrganizationalUnitTreeNode(OrganizationalUnit unit, OrganizationalUnitTreeNode parent = null) : this()
		{
			_parent = parent;

			_unit = unit;

			_unit.PropertyChanged += _unit_PropertyChanged;

			PullChildrens();
		}

		private void _children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Ignores rebuild-driven changes, nodes without a unit, and the case where no data
			// helper is set; only Add is handled, so removing a node changes nothing in the data.
			if (internChildrenChange || _unit == null || Common.DatabaseHelper == null)
				return;

			if (e.Action == NotifyCollectionChangedAction.Add)
				foreach (OrganizationalUnitTreeNode node in e.NewItems)
					if (node.OrganizationalUnit != null) {
						// The new parent is set on a new OrganizationalUnit constructed from the
						// added node's unit, and that object is what gets saved; this node does
						// not rebuild here.
						OrganizationalUnit obj = new OrganizationalUnit(node.OrganizationalUnit);
						// Example: a unit with ParentID 5 added under the node of unit 7 gets
						// ParentID 7 and is saved; added under unit 5 again, nothing is saved.
						if (obj.ParentID != _unit.OrganizationalUnitID) {
							obj.ParentID = _unit.OrganizationalUnitID;
							Common.DatabaseHelper.UpdateOrganizationalUnit(obj);
						}
					}
		}

		private void PullChildrens()
		{
			internChildrenChange = true;

			_children.LargeUpdate = true;

			// Old nodes are detached before Clear so their unit handlers stop firing and no longer
			// rebuild subtrees that have left the tree.
			foreach (OrganizationalUnitTreeNode node in _children)
				node.Detach();

			_children.Clear();

			foreach (OrganizationalUnit child in _unit.Children)
				_children.Add(new OrganizationalUnitTreeNode(child, this));

			_children.LargeUpdate = false;

			internChildrenChange = false;
		}

		/// <summary>
		/// Unhooks this node and every descendant from their units; the nodes stay in their
		/// collections until the caller clears them.
		/// </summary>
		private void Detach()
		{
			if (_unit != null) _unit.PropertyChanged -= _unit_PropertyChanged;

			foreach (OrganizationalUnitTreeNode node in _children)
				node.Detach();
		}

		private void _unit_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only a change of Children triggers a rebuild; other unit properties are ignored
			// here.
			if (e.PropertyName == "Children")
				PullChildrens();
		}

		public OrganizationalUnitTreeNode Parent
		{
			get => _parent;
		}

		public OrganizationalUnit OrganizationalUnit
		{
			get => _unit;
		}

		public ObservableCollectionEx<OrganizationalUnitTreeNode> Children
		{
			get => _children;
		}

		public bool IsExpanded
		{
			get => _IsExpanded;
			// Raises a notice on every set, even when the value is unchanged.
			set { _IsExpanded = value; OnPropertyChanged("IsExpanded", false); }
		}

		public bool IsSelected
		{
			get => _IsSelected;
			set { _IsSelected = value; OnPropertyChanged("IsSelected", false); }
		}

		/// <summary>
		/// ExpandAll and CollapseAll set this node first and then recurse into every descendant.
		/// </summary>
		public void ExpandAll()
		{
			IsExpanded = true;

			foreach (OrganizationalUnitTreeNode node in _children)
				node.ExpandAll();
		}

		public void CollapseAll()
		{
			IsExpanded = false;

			foreach (OrganizationalUnitTreeNode node in _children)
				node.CollapseAll();
		}

		/// <summary>
		/// Depth-first search for the node of that unit.
		/// </summary>
		public OrganizationalUnitTreeNode GetOrganizationalUnitTreeNode(long unitID)
		{
			// Returns the first match in pre-order; a node without a unit is passed over but its
			// children are still searched, and null means no match.
			if (_unit != null && _unit.OrganizationalUnitID == unitID) return this;

			foreach (OrganizationalUnitTreeNode node in _children) {
				OrganizationalUnitTreeNode found = node.GetOrganizationalUnitTreeNode(unitID);

				if (found != null) return found;
			}

			return null;
		}
	}
}
