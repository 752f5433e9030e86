/*
 * Base for dialogs that pick one entry from a list. Subclasses supply Items, and selection is
 * tracked only as an index that SelectedItem and CanOk check against the current item count.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilia.ViewModel
{
    #region Abstract classes

    public abstract class SelectListViewModel : DialogViewModel
    {
        #region Base Data

        public abstract IEnumerable<object> Items { get; }

        public override bool CanOk
        {
            // Valid only for an index inside the list; the initial -1 disables OK.
            get { return SelectedIndex >= 0 && SelectedIndex < Items.Count(); }
        }

        #endregion //Base Data

        #region Selected Data

        public object SelectedItem
        {
            get 
            {
                // Out-of-range indexes give null; for example, index 2 of a two-item list is out
                // of range. In range, the item is taken from a fresh array of Items.
                return SelectedIndex < 0 || SelectedIndex >= Items.Count() 
                    ? null 
                    : Items.ToArray()[SelectedIndex];
            }
        }

        protected virtual int InitialIndex
        {
            get { return -1; }
        }

        /// <summary>
        /// Null until first read, when it takes InitialIndex, which is -1 unless a subclass
        /// overrides it.
        /// </summary>
        private int? _selectedIndex;
        public int SelectedIndex
        {
            get
            {
                if (_selectedIndex == null)
                    _selectedIndex = InitialIndex;
                return _selectedIndex.Value;
            }
            set
            {
                // Equal values return early without notifications. Otherwise SelectedItem and
                // CanOk are also raised because both derive from the index.
                if (_selectedIndex == value)
                    return;
                _selectedIndex = value;
                OnPropertyChanged(() => SelectedIndex);
                OnPropertyChanged(() => SelectedItem);
                OnPropertyChanged(() => CanOk);
            }
        }
        #endregion //Selection

        #region Constructor

        public SelectListViewModel(object obj = null)
            : base(obj)
        {
        }
        #endregion // Constructor
    }
    #endregion // Abstract classes
}
