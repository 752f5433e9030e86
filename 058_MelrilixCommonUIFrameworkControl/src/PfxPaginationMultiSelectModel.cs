/*
 * Tracks which rows of a paged multi-select source are selected, in an included list that persists
 * while the full row list is swapped page by page. Each time a new all-items list is supplied,
 * rows whose Identifier matches an already-included row are marked IsIncluded. The model also
 * subscribes to each row's IsIncludedChanged, so later selection changes add entries to the
 * included list or remove them. Rows are matched by Identifier.Equals, not by reference, so a row
 * reloaded on another page is recognised as the same item. Dispose unsubscribes from the current
 * rows and drops both lists.
 */
using System;
using System.Collections.Generic;

namespace Melrilix.CommonUIFramework.Controls.Interface
{
     public class PfxPaginationMultiSelectModel : List<PfxPaginationForMultiSelectSource>, IDisposable
    {
        private List<PfxPaginationForMultiSelectSource> _listAllDataItems;
        public List<PfxPaginationForMultiSelectSource> ListAllDataItems
        {
            get
            {
                return _listAllDataItems;
            }
            // Performs the same steps as SetDataItemsSource: it marks previously included rows in
            // the new list, then subscribes to them.
            set
            {
                _listAllDataItems = value;
                GetIncludedItems();
                RegisterEvents();
            }
        }

        private List<PfxPaginationForMultiSelectSource> _listIncludedDataItems;
        public List<PfxPaginationForMultiSelectSource> ListIncludedDataItems
        {
            get
            {
                return _listIncludedDataItems;
            }
            // A null assignment is replaced by an empty list, so the event handler and lookups can
            // append to it.
            set
            {
                _listIncludedDataItems = value;
                if (_listIncludedDataItems == null)
                {
                    _listIncludedDataItems = new List<PfxPaginationForMultiSelectSource>();
                }
            }
        }

        /// <summary>
        /// Example: if the included list holds an item with Identifier 7 and the new page has a row
        /// with Identifier 7, that row gets IsIncluded = true, so a selection made earlier is shown
        /// on the reloaded page.
        /// </summary>
        public void SetDataItemsSource(List<PfxPaginationForMultiSelectSource> listAllDataItems)
        {
            _listAllDataItems = listAllDataItems;
            GetIncludedItems();
            RegisterEvents();
        }

        /// <summary>
        /// Unlike SetDataItemsSource, the constructor does not mark included rows, because the
        /// included list starts empty here.
        /// </summary>
        public PfxPaginationMultiSelectModel(List<PfxPaginationForMultiSelectSource> lstSource)
        {
            if (_listIncludedDataItems == null)
            {  
                _listIncludedDataItems = new List<PfxPaginationForMultiSelectSource>();
            }

            _listAllDataItems = lstSource;

            RegisterEvents();
        }

        private void RegisterEvents()
        {
             if (_listAllDataItems == null)
            {
                return;
            }
            foreach (PfxPaginationForMultiSelectSource pItem in _listAllDataItems)
            {
                pItem.IsIncludedChanged += new EventHandler<PfxPaginationMultiSelectEventArgs>(pItem_IsIncludedChanged);
            }
        }

        private void GetIncludedItems()
        {
            PfxPaginationForMultiSelectSource srcData = null;

            // _listAllDataItems must be non-null here, and each of its rows needs a non-null
            // Identifier, since Find calls Identifier.Equals on them.
            foreach (PfxPaginationForMultiSelectSource pItem in _listIncludedDataItems)
            {
                srcData = _listAllDataItems.Find(d => d.Identifier.Equals(pItem.Identifier));
                if (srcData != null)
                {
                    // This raises PropertyChanged only, not IsIncludedChanged, so it does not
                    // re-enter pItem_IsIncludedChanged.
                    srcData.IsIncluded = true;
                }                
            }
        }

        /// <summary>
        /// Runs when a row's OnIsIncludedChanged is called. The existence check by Identifier keeps
        /// the included list free of duplicates, so selecting an already-included item or
        /// deselecting an absent one changes nothing.
        /// </summary>
        private void pItem_IsIncludedChanged(object sender, PfxPaginationMultiSelectEventArgs e)
        {
            PfxPaginationForMultiSelectSource data = e.PageDataItem;

            if(_listIncludedDataItems == null)
            {
                _listIncludedDataItems = new List<PfxPaginationForMultiSelectSource>();
            }

            if (data.IsIncluded && !IsDataItemExists(data))
            {  
                _listIncludedDataItems.Add(data);
            }
            else if (!data.IsIncluded && IsDataItemExists(data))
            {        
                // IsDataItemExists has just found a match, so the FindIndex inside this call finds
                // a valid index.
                RemmoveDataItemForIncludedList(data);
            }
        }

        private bool IsDataItemExists(PfxPaginationForMultiSelectSource pageItem)
        {
            if (_listIncludedDataItems != null)
            {
                var addedResultItem = _listIncludedDataItems.Find(d => d.Identifier.Equals(pageItem.Identifier));
                if (addedResultItem != null)
                {
                    return true;
                }
            }
            
            return false;
        }

        private void RemmoveDataItemForIncludedList(PfxPaginationForMultiSelectSource pageItem)
        {
            if(_listIncludedDataItems == null)
            {
                return;
            }
            _listIncludedDataItems.RemoveAt(_listIncludedDataItems.FindIndex(d => d.Identifier.Equals(pageItem.Identifier)));
        }

        /// <summary>
        /// Removes each row of excludedList from the included list by Identifier. Rows that are not
        /// present are ignored, and the rows' IsIncluded flags are left unchanged.
        /// </summary>
        public void ClearIncludedItems(List<PfxPaginationForMultiSelectSource> excludedList)
        {
            if (excludedList == null || _listIncludedDataItems == null)
            {
                return;
            }

            foreach (PfxPaginationForMultiSelectSource innerItem in excludedList)
            {
                int index = _listIncludedDataItems.FindIndex(d => d.Identifier.Equals(innerItem.Identifier));
                if (index >= 0)
                {
                    _listIncludedDataItems.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Empties the included list without changing any row's IsIncluded flag.
        /// </summary>
        public void ClearAllIncludedItems()
        {
            if (_listIncludedDataItems != null)
            {
                _listIncludedDataItems.Clear();
            }
        }

        private void DeRegisterEvents()
        {
            if (_listAllDataItems == null)
            {
                return;
            }
            foreach (PfxPaginationForMultiSelectSource pItem in _listAllDataItems)
            {
                // A new delegate for the same instance method compares equal to the one added, so
                // this removes the subscription made in RegisterEvents.
                pItem.IsIncludedChanged -= new EventHandler<PfxPaginationMultiSelectEventArgs>(pItem_IsIncludedChanged);
            }
        }

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path does any work. Events are removed before the lists are nulled
        /// because DeRegisterEvents walks _listAllDataItems.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DeRegisterEvents();

                if (_listIncludedDataItems != null)
                {    
                    _listIncludedDataItems = null;
                }

                if (_listAllDataItems != null)
                {
                    _listAllDataItems = null;
                }
            }           
        }
        #endregion
    }
}
