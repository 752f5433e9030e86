/*
 * Holds serializable tree data: a collection wraps a list of root nodes, and each node carries a
 * name, expanded and selected flags and its own list of child nodes, so trees of any depth nest
 * through these lists.
 */
using System;
using System.Collections.Generic;

namespace MELRILIX.CommonUIFramework.Controls
{
    [Serializable]
    public class PFXTreeViewDataCollection
    {
        /// <summary>
        /// Starts as an empty list, so a default-built collection can be read without a null check;
        /// the setter or the list constructor can replace it, even with null.
        /// </summary>
        private List<PFXTreeViewData> _treeviewDataCollection = new List<PFXTreeViewData>();
        public List<PFXTreeViewData> TreeViewDataColletion
        {
            get { return _treeviewDataCollection; }
            set { _treeviewDataCollection = value; }
        }
        public PFXTreeViewDataCollection() { }
        /// <summary>
        /// Constructor which sets the internal variable to the incoming parameter treeviewDataCollection
        /// </summary>
        /// <param name="treeviewDataCollection"></param>
        public PFXTreeViewDataCollection(List<PFXTreeViewData> treeviewDataCollection)
        {
            // Keeps the caller's list itself rather than a copy, so later changes to that list
            // show here.
            _treeviewDataCollection = treeviewDataCollection;
        }
    }
    [Serializable]
    public class PFXTreeViewData
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private bool _isexpanded;
        public bool ISExpanded
        {
            get { return _isexpanded; }
            set { _isexpanded = value; }
        }
        private bool _isSelected;
        public bool ISSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }
        
        /// <summary>
        /// Starts empty, so a leaf node has zero children rather than null.
        /// </summary>
        private List<PFXTreeViewData> _treeViewDataList = new List<PFXTreeViewData>();
        public List<PFXTreeViewData> TreeViewDataList
        {
            get { return _treeViewDataList; }
            set { _treeViewDataList = value; }
        }
        public PFXTreeViewData() { }
        /// <summary>
        /// Initiaize the internal property Name ,IsExpanded and IsSelected with incoming Parameters
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isexpanded"></param>
        /// <param name="isselected"></param>
        public PFXTreeViewData(string name,bool isexpanded,bool isselected)
        {
            // The child list keeps its empty default; children are added afterwards through
            // TreeViewDataList.
            this._isexpanded = isexpanded;
            this._name = name;
            this._isSelected = isselected;
        }
    }
}
