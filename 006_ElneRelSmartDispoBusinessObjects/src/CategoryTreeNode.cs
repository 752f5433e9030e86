/*
 * Builds a view tree from categories and assets: a node wraps either a Category, whose
 * subcategories and assets become child nodes, or an Asset, which stays a leaf. A category node
 * rebuilds its children whenever its category reports a change to Children or Assets, and it keeps
 * the current selection across the rebuild. Nodes added to a category node's Children from outside
 * are written back to the database with that category as their new parent. Selection is passed up
 * through the private SelectedItem chain, so each ancestor knows the selected node below it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	public class CategoryTreeNode : NotifyBase
	{
		private Category _category;

		private Asset _asset;

		protected ObservableCollectionEx<CategoryTreeNode> _children;

		private bool _IsExpanded;

		private bool _IsSelected;

		private CategoryTreeNode _parent;

		/// <summary>
		/// True while PullChildrens refills the collection, so that rebuilding is not mistaken for
		/// a move that must be saved.
		/// </summary>
		private bool internChildrenChange;

		private CategoryTreeNode _selectedItem;

		public CategoryTreeNode()
		{
			_children = new ObservableCollectionEx<CategoryTreeNode>();

			_children.CollectionChanged += _children_CollectionChanged;
		}

		private void _children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Asset nodes have no Category and never save moves; nothing is saved without a
			// DatabaseHelper either.
			if (internChildrenChange || Category == null || Common.DatabaseHelper == null)
				return;

			if (e.Action == NotifyCollectionChangedAction.Add)
				foreach (CategoryTreeNode addedNode in e.NewItems)
					if (addedNode.Asset != null) {
						Asset copy = new Asset(addedNode.Asset);
						long? storedParentID = copy.CategoryID;
						long newParentID = Category.CategoryID;
						// The update is skipped only when the stored parent is present and already
						// equal: stored null or 3 with a new parent of 5 is saved, stored 5 is
						// not.
						if (!(storedParentID.GetValueOrDefault() == newParentID & storedParentID != null)) {
							copy.CategoryID = Category.CategoryID;
							Common.DatabaseHelper.UpdateAsset(copy);
						}
					}
					else if (addedNode.Category != null) {
						Category copy = new Category(addedNode.Category);
						long? storedParentID = copy.ParentID;
						long newParentID = Category.CategoryID;
						if (!(storedParentID.GetValueOrDefault() == newParentID & storedParentID != null)) {
							copy.ParentID = Category.CategoryID;
							Common.DatabaseHelper.UpdateCategory(copy);
						}
					}
		}

		public CategoryTreeNode(Category category, CategoryTreeNode parent = null) : this()
		{
			_parent = parent;

			_category = category;

			_IsExpanded = category.IsExpanded;

			_category.PropertyChanged += _category_PropertyChanged;

			PullChildrens();
		}

		private void PullChildrens()
		{
			internChildrenChange = true;

			_children.LargeUpdate = true;

			//remember
			long? selectedCategoryId = null;

			if (SelectedItem != null && SelectedItem.Category != null) selectedCategoryId = SelectedItem.Category.CategoryID;

			long? selectedAssetId = null;

			if (SelectedItem != null && SelectedItem.Asset != null) selectedAssetId = SelectedItem.Asset.AssetID;

			// Unhooks the old nodes and their descendants from their categories, so discarded
			// nodes stop rebuilding on later changes.
			foreach (CategoryTreeNode node in _children)
				node.Detach();

			_children.Clear();

			foreach (Category child in _category.Children)
				_children.Add(new CategoryTreeNode(child, this) { IsSelected = selectedCategoryId != null && child.CategoryID == selectedCategoryId.Value });

			foreach (Asset child in _category.Assets)
				_children.Add(new CategoryTreeNode(child, this) { IsSelected = selectedAssetId != null && child.AssetID == selectedAssetId.Value });

			if (selectedCategoryId != null || selectedAssetId != null) {
				// Searches this node and all its descendants, so a selection deeper than the
				// direct children is also restored.
				CategoryTreeNode found = GetCategoryTreeNode(selectedAssetId, selectedCategoryId);

				if (found != null && found != this) found.IsSelected = true;
			}

			_children.LargeUpdate = false;

			internChildrenChange = false;
		}

		private void Detach()
		{
			if (_category != null) _category.PropertyChanged -= _category_PropertyChanged;

			foreach (CategoryTreeNode node in _children)
				node.Detach();
		}

		private void _category_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Children" ||
				 e.PropertyName == "Assets")
				PullChildrens();
		}

		public CategoryTreeNode(Asset asset, CategoryTreeNode parent) : this()
		{
			_asset = asset;
			_parent = parent;
		}

		~CategoryTreeNode()
		{
			if (_category != null) _category.PropertyChanged -= _category_PropertyChanged;

			_children.CollectionChanged -= _children_CollectionChanged;
		}

		public CategoryTreeNode Parent
		{
			get => _parent;
		}

		public Category Category
		{
			get => _category;
		}

		public Asset Asset
		{
			get => _asset;
		}

		public ObservableCollectionEx<CategoryTreeNode> Children
		{
			get => _children;
		}

		public bool IsExpanded
		{
			get => _IsExpanded;
			set {
				if (Category != null) {
					_IsExpanded = value;

					// Written through to the Category so the expanded state stays with the
					// category object.
					Category.IsExpanded = value;

					OnPropertyChanged("IsExpanded", false);
				}
			}
		}

		private CategoryTreeNode SelectedItem
		{
			get {
				return _selectedItem;
			}

			set {
				_selectedItem = value;

				// Each ancestor gets the same value, so the root holds the most recent selection
				// anywhere below it.
				if (Parent != null) Parent.SelectedItem = value;
			}
		}

		public bool IsSelected
		{
			get => _IsSelected;
			set {
				if (Parent != null) {
					// Deselecting clears the parent's SelectedItem only if it still points to this
					// node, so another node's newer selection is kept.
					if (!value && Parent.SelectedItem == this)
						Parent.SelectedItem = null;
					else if (value) Parent.SelectedItem = this;
				}

				_IsSelected = value;

				OnPropertyChanged("IsSelected", false);
			}
		}

		public void ExpandAll()
		{
			IsExpanded = true;

			// Only category nodes are recursed into, since asset nodes ignore IsExpanded.
			foreach (CategoryTreeNode node in _children)
				if (node.Category != null)
					node.ExpandAll();
		}

		public void CollapseAll()
		{
			IsExpanded = false;

			foreach (CategoryTreeNode node in _children)
				if (node.Category != null)
					node.CollapseAll();
		}

		/// <summary>
		/// Depth-first search that returns the first node matching either id, checking this node
		/// before its children.
		/// </summary>
		public CategoryTreeNode GetCategoryTreeNode(long? assetID, long? catID)
		{
			if (assetID != null && Asset != null && Asset.AssetID == assetID.Value) return this;

			if (catID != null && Category != null && Category.CategoryID == catID.Value) return this;

			foreach (CategoryTreeNode node in _children) {
				CategoryTreeNode found = node.GetCategoryTreeNode(assetID, catID);

				if (found != null) return found;
			}

			return null;
		}
	}
}
