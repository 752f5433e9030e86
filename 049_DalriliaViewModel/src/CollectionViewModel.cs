/*
 * Generic view model for an editable list of forecast entities held in an EntityCollection<T>. The
 * selection lives in the collection's own SelectedIndex, so every view model over the same
 * collection shares it. Changing the selection raises change events for the selected item's view
 * models and refreshes them. The add, delete and make-default commands change the collection, call
 * ItemsChanged so bound lists re-read ItemsVM, and then adjust the selection. Subclasses override
 * the virtual flags, header and hooks to change what the view shows or allows.
 */
namespace Dalrilia.ViewModel
{
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;
    using Dalrilia.Model;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class CollectionViewModel<T> : NodeViewModel<EntityCollection<T>> where T : ForecastEntity
    {
        public EntityCollection<T> Collection
        {
            get
            {
                return this.ForecastEntity;
            }
        }

        public virtual bool ShowDefault
        {
            get
            {
                return true;
            }
        }

        public virtual bool CanEditValues
        {
            get { return true; }
        }

        public virtual string NameHeader
        {
            get
            {
                // The label key is the entity type's name plus "Name", for example "CurrencyName"
                // when T is Currency.
                return Localization.GetLocalizedLabel(typeof(T).Name + "Name");
            }
        }

        public RelayCommand AddItemCommand { get; private set; }
        public RelayCommand DeleteItemCommand { get; private set; }
        public RelayCommand DefaultItemCommand { get; private set; }

        public virtual ObservableCollection<NodeViewModel> ItemsVM
        {
            get
            {
                return ViewModelFactory.GetNodeViewModels(this.Collection);
            }
        }

        /// <summary>
        /// Reads and writes Collection.SelectedIndex directly; writing the current value returns
        /// early and fires nothing.
        /// </summary>
        public virtual int SelectedItemIndex
        {
            get
            {
                return this.Collection.SelectedIndex;
            }
            set
            {
                if (this.Collection.SelectedIndex == value) return;
                this.Collection.SelectedIndex = value;
                this.OnPropertyChanged(() => this.SelectedItemIndex);
                this.SelectedItemChanged();
            }
        }

        public virtual NodeViewModel SelectedItemVM
        {
            get
            {
                if (this.SelectedItemIndex < 0) return null;
                return ViewModelFactory.GetNodeViewModel(this.Collection[this.SelectedItemIndex]);
            }
        }

        /// <summary>
        /// IsSubclassOf is strict, so a T equal to ForecastSettingsData or ValueList itself falls
        /// through to null, as does having no selection; the ForecastSettingsData test runs first
        /// and wins when both tests match.
        /// </summary>
        public virtual ValueListViewModel SelectedItemValueListVM
        {
            get
            {
                if (this.SelectedItemIndex >= 0)
                {
                    if (typeof(T).IsSubclassOf(typeof(ForecastSettingsData)))
                        return ViewModelFactory.GetNodeViewModel<ForecastSettingsDataViewModel, ForecastSettingsData>(this.Collection[this.SelectedItemIndex] as ForecastSettingsData);
                    else if (typeof(T).IsSubclassOf(typeof(ValueList)))
                        return ViewModelFactory.GetNodeViewModel<ValueListViewModel, ValueList>(this.Collection[this.SelectedItemIndex] as ValueList);
                }
                return null;
            }
        }

        public virtual bool CanDeleteItem
        {
            get
            {
                // Index 0 can never be deleted through the command, and neither can the default
                // item; the first test also stops the indexer from being reached with -1.
                return
                    this.SelectedItemIndex > 0 &&
                    this.Collection[this.SelectedItemIndex].CanDelete &&
                    this.SelectedItemIndex != Collection.DefaultIndex;
            }
        }

        public virtual bool CanDefaultItem
        {
            get
            {
                return
                    this.SelectedItemIndex != Collection.DefaultIndex;
            }
        }

        public CollectionViewModel(EntityCollection<T> collection)
            : base(collection)
        {
            AddItemCommand = new RelayCommand(p => this.AddItem(), p => this.CanAddItem());
            DeleteItemCommand = new RelayCommand(p => this.DeleteItemAt(), p => this.CanDeleteItem);
            DefaultItemCommand = new RelayCommand(p => DefaultItem(), p => CanDefaultItem);
        }

        protected virtual void DefaultItem()
        {
            Collection.DefaultIndex = SelectedItemIndex;
            this.ItemsChanged();
            SelectedItemIndex = Collection.DefaultIndex;
        }

        public virtual T AddItem()
        {
            // The selection is saved and written back after adding. If Collection.AddItem moved
            // SelectedIndex, this restores it with notifications; otherwise the setter returns
            // early.
            var selectedIndex = this.SelectedItemIndex;
            var item = this.Collection.AddItem();
            this.ItemsChanged();
            this.SelectedItemIndex = selectedIndex;
            return item;
        }

        public bool CanAddItem()
        {
            return true;
        }

        public virtual void DeleteItemAt(int index)
        {
            if (this.Collection.RemoveItemAt(index))
            {
                this.ItemsChanged();
                // When the removed item was selected and was the last one, the selection moves to
                // the new last item: with three items and item 2 selected, deleting it leaves a
                // count of 2 and selects index 1.
                if (index == this.SelectedItemIndex && index >= this.Collection.Count)
                {
                    this.SelectedItemIndex = this.Collection.Count - 1;
                }
            }
            // Runs whether or not the removal succeeded, so an empty selection over a non-empty
            // list is replaced by the last item.
            if (this.SelectedItemIndex == -1 && this.Collection.Count > 0)
            {
                this.SelectedItemIndex = this.Collection.Count - 1;
            }
        }

        public virtual void DeleteItemAt()
        {
            this.DeleteItemAt(this.SelectedItemIndex);
        }

        internal virtual void ItemsChanged()
        {
            this.OnPropertyChanged(() => this.ItemsVM);
            // CanEditValues is raised again because subclasses may base it on the items, as
            // CurrencyCollectionViewModel does with the default index.
            this.OnPropertyChanged(() => this.CanEditValues);
        }

        public virtual void SelectedItemChanged()
        {
            this.OnPropertyChanged(() => this.SelectedItemVM);
            this.OnPropertyChanged(() => this.SelectedItemValueListVM);
            this.OnPropertyChanged(() => this.CanEditValues);
            // After the events are raised, the selected view model is refreshed; a RecordViewModel
            // also reloads all its value lists.
            if (SelectedItemVM != null)
            {
                SelectedItemVM.Refresh();
                if (SelectedItemVM is RecordViewModel)
                {
                    ((RecordViewModel) SelectedItemVM).RefreshAllValueLists();
                }
            }
            if (SelectedItemValueListVM != null)
            {
                SelectedItemValueListVM.Refresh();
            }
        }

        public override void Refresh()
        {
            // Nothing is refreshed when no item is selected.
            if (SelectedItemVM != null) SelectedItemVM.Refresh();
        }

    }

}
