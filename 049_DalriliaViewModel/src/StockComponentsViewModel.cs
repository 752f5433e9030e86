/*
 * Manages a list of stock component records in which the last record can never be deleted and no
 * default item is offered. Deletion asks the user to confirm; declining re-raises the item notices
 * so the view shows the list unchanged. ItemsChanged also re-announces the selection and
 * CanDeleteItem, and Refresh also refreshes the selected record's collection.
 */
using System.Linq;
using System.Collections.Generic;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class StockComponentsViewModel : CollectionViewModel<StockComponentRecord>
    {
        #region Public Properties

        public override bool ShowDefault { get { return false; } }
        public override bool CanDefaultItem { get { return false; } }
        public override bool CanDeleteItem { get { return Collection.Count > 1; } }

        #endregion

        #region Constructors
        public StockComponentsViewModel(StockComponents collection) : base(collection)
        {
        }
        #endregion

        #region Public Member Funcs
        public void DeleteItem(object obj)
        {
            // Accepts only an item of this collection and deletes at the position its OrderIndex
            // gives, so OrderIndex has to match the item's list position.
            if (Collection.Count > 1 && ((IEnumerable<object>)Collection).Contains(obj))
                DeleteItemAt(((StockComponentRecord)obj).OrderIndex);
        }

        public override void DeleteItemAt(int index)
        {
            if (Collection.Count > 1)
            {
                if (DialogFactory.ShowMessageBoxYesNo(string.Format("Are you sure you want to delete '{0}'?", Collection[index].Name)))
                    base.DeleteItemAt(index);
                else
                    ItemsChanged();
            }
        }
        #endregion

        #region Internal Methods:

        internal override void ItemsChanged()
        {
            base.ItemsChanged();
            OnPropertyChanged(() => SelectedItemIndex);
            OnPropertyChanged(() => SelectedItemVM);
            OnPropertyChanged(() => CanDeleteItem);
        }

        public override void Refresh()
        {
            base.Refresh();
            ((RecordViewModel)SelectedItemVM).RefreshCollection();
        }
        #endregion
    }
}
