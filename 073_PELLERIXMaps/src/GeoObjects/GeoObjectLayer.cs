using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;

using GeoJSON.Net.Feature;

namespace PELLERIX.Maps.GeoObjects
{
    /// <summary>
    /// Single layer containing zero or more <c>GeoObject</c>
    /// This is needed for sorting and moving all objects of a layers
    /// </summary>
    public partial class GeoObjectLayer : GeoObject
    {
        /// <summary>
        /// All children of this class
        /// </summary>
        private VisualCollection _visualChildren;


        private GeoObjectList _geoObjectList = new GeoObjectList();


        private bool _BlockUpdateRenderOrder;

        /// <summary>
        /// If <c>set</c> to <c>true</c> calling <c>UpdateRenderOrder()</c> will do nothing.
        /// Used by Undo since rendering is not needed
        /// </summary>
        public bool BlockUpdateRenderOrder
        {
            get { return _BlockUpdateRenderOrder; }
            // Only a change of value acts, and lifting the block runs the render order update that
            // was skipped while blocked.
            set { if (value != _BlockUpdateRenderOrder)
                {
                    _BlockUpdateRenderOrder = value;
                    if (value == false) UpdateRenderOrder();
                }
            }
        }


        /// <summary>
        /// Updates the rendering of all objects contained in the layer
        /// after objects have been added or removed or if there was another
        /// change that would require to update the render order 
        /// </summary>
        internal void UpdateRenderOrder()
        {
            // While blocked, _visualChildren is left stale until the block is lifted.
            if (BlockUpdateRenderOrder)
            {
                return;
            }

            // update _renderOrder sorting
            _renderOrder = new List<GeoObject>(GeoObjectList);
            // The comparison only looks at Selected and Highlight, so unselected, unhighlighted
            // objects compare equal and List.Sort, being unstable, may reorder them among
            // themselves. Selected objects sort last, then highlighted ones, so they are drawn
            // last and appear on top.
            _renderOrder.Sort(delegate (GeoObject a, GeoObject b) {
                // pin selected and highlighted to top
                if (a.Selected == false)
                {
                    if (b.Selected == false)
                    {
                        if (a.Highlight == false)
                        {
                            if (b.Highlight == false)
                                return 0;
                            else
                                return -1;
                        }
                        return 1;
                    }

                    return -1;
                }


                // Two selected objects return 1 both ways, so the comparison is not symmetric; the
                // order among several selected objects is not fixed.
                return 1;
            });



            // With nothing left to draw the children are dropped at once; the trimming loop below
            // would also remove them.
            if (_renderOrder.Count == 0)
            {
                _visualChildren.Clear();
            }

            for (int i = 0; i < _renderOrder.Count; i++)
            {

                // Brings the visual children into line with _renderOrder position by position,
                // touching only slots that differ, so an unchanged order causes no visual tree
                // changes.
                if (i < _visualChildren.Count)
                {
                    if (_renderOrder[i] != _visualChildren[i])
                    {
                        // The object wanted at slot i may still sit further down the list; it is
                        // taken out first because a Visual can have only one parent and inserting
                        // it twice would throw.
                        _visualChildren.RemoveAt(i);
                        if (_visualChildren.Contains(_renderOrder[i]))
                        {
                            _visualChildren.Remove(_renderOrder[i]);


                        }

                        _visualChildren.Insert(i, _renderOrder[i]);

                    }
                }
                else
                {
                    _visualChildren.Add(_renderOrder[i]);

                }
            }

            // remove children that are no longer needed
            for (int i = _visualChildren.Count - 1; i > _renderOrder.Count - 1; i--)
            {
                _visualChildren.RemoveAt(i);
            }
        }

        // Provide a required override for the VisualChildrenCount property.
        protected override int VisualChildrenCount
        {
            get { return _visualChildren.Count; }
        }

        // Provide a required override for the GetVisualChild method.
        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= _visualChildren.Count)
            {
                // Throw an exception for invalid index values.    
                throw new ArgumentOutOfRangeException();
            }
            return _visualChildren[index];
        }


        /// <summary>
        /// We are added to map by our parent
        /// </summary>
        protected override void AddedToMap()
        {
            // Children get this layer as parent before being added, so they join the same map as
            // the layer.
            foreach(var go in this.GeoObjectList)
            {
                go.ParentGeoObject = this;
                go.AddToMap(_map);
            }

            UpdateRenderOrder();

        }
        /// <summary>
        /// We are removed from map by our parent
        /// </summary>
        protected override void RemovedFromMap()
        {
            foreach (var go in this.GeoObjectList)
            {
                go.RemoveFromMap();
            }
            UpdateRenderOrder();
        }

      

        // FrameworkElement Overrides------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Only called if we are the outermost layer
        /// </summary>
        /// <param name="constraint"></param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size constraint)
        {
            foreach (var go in _geoObjectList)
            {
                go.Measure(constraint);
            }
            if (_map != null)
            {
                if (_map.RenderSize.Width > 0)
                {
                    // Reports the map size once the map has been laid out; before that the base
                    // measurement is used.
                    return _map.RenderSize;
                }
            }
            return base.MeasureOverride(constraint);

          
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            if (_map != null)
            {
               foreach (var go in this.GeoObjectList)
               {
                   go.ArrangeObject();
               }
            }
            return arrangeBounds;
        }
        /// <summary>
        /// If we are the outermost layer we at least need to enforce the layout pass once somehow
        /// and we need to reset it after the layout pass by calling Arrange()
        /// </summary>
        public override void InvalidateArrange()
        {
            // Nested layers forward the request upwards, so only the outermost layer's own arrange
            // state is invalidated.
            if (ParentGeoObject is GeoObjectLayer)
            {
                ParentGeoObject.InvalidateArrange();
                return;

            }
            base.InvalidateArrange();

        }

        internal override void ArrangeObject()
        {

            if (_map != null)
            {
                InvalidateArrange();
                // The layer always takes the full map render size, so child positions computed in
                // view coordinates line up with the map.
                Arrange(new Rect(0, 0, _map.RenderSize.Width, _map.RenderSize.Height));
                foreach (var go in this.GeoObjectList)
                {
                    go.ArrangeObject();
                }
                
            }


                
        }

        public override void InvalidateVisual()
        {
            // Without a map nothing is redrawn, neither the children nor the layer itself.
            if (_map != null)
            {
                foreach (var go in this.GeoObjectList)
                {
                    go.InvalidateVisual();
                }

                base.InvalidateVisual();
            }

        }


        //------------------------------------------------------------------------------------------------------

        protected override void CalcLength()
        {
            

        }

        public override void CalculateBoundingBox()
        {
            

        }



        public GeoObjectLayer() : base()
        {

            _visualChildren = new VisualCollection(this);


            // Both handlers are needed because clearing the list raises ListClearing first and the
            // standard events do not carry the cleared items.
            _geoObjectList.ListClearing += _geoObjectList_ListClearing;
            _geoObjectList.CollectionChanged += _geoObjectList_CollectionChanged;

        }



        /// <summary>
        /// Process list change events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _geoObjectList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // This is where we add or remove the newly added / removed object list items to / from the map
            // Since we have an ObservableCollectionEx that will not raise events for individual items when cleared
            // we need to handle
            //  - clear (partially done in _geoObjectList_ListClearing())
            //  - add
            //  - remove
            //  - replace 

            if (_map == null)
                return;

            var undoObjectList = new List<GeoObject>();

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        foreach (GeoObject go in e.NewItems)
                        {
                            go.ParentGeoObject = this;
                            go.AddToMap(_map);
                            go.ClearChangedValues();
                            undoObjectList.Add(go);
                        }
                        // All objects of one change form a single undo step.
                        _map.StoreUndoStep(undoObjectList, UndoObjectListOperation.Add);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (GeoObject go in e.OldItems)
                        {
                            go.ParentGeoObject = null;
                            go.RemoveFromMap();
                            go.ClearChangedValues();
                            undoObjectList.Add(go);
                        }
                        _map.StoreUndoStep(undoObjectList, UndoObjectListOperation.Remove);
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                    {
                        foreach (GeoObject go in e.OldItems)
                        {
                            go.ParentGeoObject = null;
                            go.RemoveFromMap();
                            go.ClearChangedValues();
                            undoObjectList.Add(go);
                        }
                        // A replace is stored as two steps, a removal of the old items followed by
                        // an addition of the new ones.
                        _map.StoreUndoStep(undoObjectList, UndoObjectListOperation.Remove);

                        undoObjectList = new List<GeoObject>();

                        foreach (GeoObject go in e.NewItems)
                        {
                            go.ParentGeoObject = this;
                            go.AddToMap(_map);
                            go.ClearChangedValues();
                            undoObjectList.Add(go);
                        }
                        _map.StoreUndoStep(undoObjectList, UndoObjectListOperation.Add);

                    }


                    break;

                // Reset is raised when LargeUpdate ends; every object now in the list is (re)added
                // to the map and stored as one add step.
                case NotifyCollectionChangedAction.Reset:
                    // treat as single list clear operation

                    if (_geoObjectList.Count > 0)
                    {
                        // process only if not empty - no need to store an empty undo step

                        foreach (GeoObject go in _geoObjectList)
                        {
                            go.ParentGeoObject = this;
                            go.AddToMap(_map);
                            go.ClearChangedValues();
                            undoObjectList.Add(go);
                        }

                        _map.StoreUndoStep(undoObjectList, UndoObjectListOperation.Add);
                    }

                    break;
                default:
                    break;
            }

            UpdateRenderOrder();
            InvalidateArrange();

        }

        /// <summary>
        /// Process clear event - the ListClear event is necesary since the ObservableCollectionEx will not raise events when
        /// the list is cleared since that is implemented using a direct call of the protected base clear
        /// This is in contrast to remove, insert and index set that are overridden and call for base functions and hence will 
        /// raise the standard events.
        /// </summary>
        /// <param name="collection"></param>
        private void _geoObjectList_ListClearing(ObservableCollectionEx<GeoObject> collection)
        {
            // Runs before the base clear, so the items are still in the list and can be recorded
            // for undo.
            List<GeoObject> undoObjectList = new List<GeoObject>();

            // Objects are detached from this layer and, when on a map, removed from it here.
            foreach (GeoObject go in _geoObjectList)
            {
                go.ParentGeoObject = null;
                if (_map != null)
                {
                    go.RemoveFromMap();
                }
                undoObjectList.Add(go);
            }

            if (_map != null)
            {
                _map.StoreUndoStep(undoObjectList, UndoObjectListOperation.Remove);
            }
            
            // The list still holds its items at this point, so this update sees the old contents;
            // the Reset raised after the clear triggers the update for the empty list.
            UpdateRenderOrder();
            InvalidateArrange();

        }

        /// <summary>
        /// A name for the type - may be overridden in derived classes
        /// </summary>
        public override string TypeName { get { return "Layer"; } }

        /// <summary>
        /// The list of all children
        /// </summary>
        public GeoObjectList GeoObjectList
        {
            get { return _geoObjectList; }
        }

        /// <summary>
        /// The list defining the rendering order - we need to have a copy since the GeoObjectList
        /// triggers a sorting everytime an item is added which would ruin the original list
        /// </summary>
        private List<GeoObject> _renderOrder = new List<GeoObject>();
    }
}
