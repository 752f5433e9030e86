/*
 * Keeps a list of selection items in an observable collection and exposes the WPF default view
 * over it for sorting. The three nullable switches copy a yes or no onto every item; null, the
 * mixed state, changes no item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Aml.Editor.MVVMBase;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    /// <summary>
    /// A list of objects offered for selection, with a sorted view of it and switches that set a
    /// choice on every object at once.
    /// </summary>
    public class CAEXCollectionSelectionViewModel<T> : ViewModelBase where T : CAEXObjectSelectionViewModel
    {
        private bool? _selectAll;
        private bool? _mergeAll;
        private bool? _transformAll;

        public CAEXCollectionSelectionViewModel() : this(new List<T>())
        {
        }

        public CAEXCollectionSelectionViewModel(List<T> items)
        {
            CAEXObjectCollection = new ObservableCollection<T>(items);
            // The default view is shared by every binding to this collection, so sorting added to
            // it applies to all of them.
            CaexCollection = CollectionViewSource.GetDefaultView(CAEXObjectCollection);
        }

        public ObservableCollection<T> CAEXObjectCollection { get; }

        /// <summary>
        /// The view of the list that the dialog shows; callers add its sorting.
        /// </summary>
        public ICollectionView CaexCollection { get; }

        public bool ImportFromAML { get; set; }

        public bool HasItems => CAEXObjectCollection.Count > 0;

        /// <summary>
        /// Computed on each read and never announced, so a binding sees a change only when it reads
        /// again.
        /// </summary>
        public bool HasDependencies => CAEXObjectCollection.Any(c => c.HasDependencies);

        public void AddCaexItem(T item)
        {
            CAEXObjectCollection.Add(item);
            // HasItems is computed, so it is announced here; items added straight to
            // CAEXObjectCollection raise no HasItems change.
            RaisePropertyChanged(nameof(HasItems));
        }

        public bool? SelectAll
        {
            get => _selectAll;
            set
            {
                // Items are set only when Set reports a new value and it is not null; changing an
                // item later does not change this switch back.
                if (Set(ref _selectAll, value) && value.HasValue)
                    foreach (var item in CAEXObjectCollection) item.IsSelected = value.Value;
            }
        }

        public bool? MergeAll
        {
            get => _mergeAll;
            set
            {
                if (Set(ref _mergeAll, value) && value.HasValue)
                    foreach (var item in CAEXObjectCollection) item.Merge = value.Value;
            }
        }

        public bool? TransformAll
        {
            get => _transformAll;
            set
            {
                if (Set(ref _transformAll, value) && value.HasValue)
                    foreach (var item in CAEXObjectCollection) item.Transform = value.Value;
            }
        }
    }
}
