/*
 * Base type for rows in a paged multi-select list. Each row carries an Identifier, used to match
 * it across pages, and an IsIncluded selection flag. Setting IsIncluded raises only
 * PropertyChanged, for binding. The separate IsIncludedChanged event fires only when
 * OnIsIncludedChanged is called, and that is the event PfxPaginationMultiSelectModel listens to in
 * order to keep its included list in sync.
 */
using System;
using System.ComponentModel;


namespace Melrilix.CommonUIFramework.Controls.Interface
{
    public abstract class PfxPaginationForMultiSelectSource : INotifyPropertyChanged
    {
        private bool isIncluded;
        public bool IsIncluded
        {
            get { return isIncluded; }
            set
            {
                isIncluded = value;
                OnPropertyChanged("IsIncluded");
            }
        }

        public object Identifier;

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            try
            {
                PropertyChangedEventHandler handler = PropertyChanged;

                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
            catch { }
        }

        public event EventHandler<PfxPaginationMultiSelectEventArgs> IsIncludedChanged;

        public virtual void OnIsIncludedChanged(PfxPaginationMultiSelectEventArgs e)
        {
            EventHandler<PfxPaginationMultiSelectEventArgs> h = IsIncludedChanged;
            if (h != null)
                h(this, e);
        }

        protected PfxPaginationForMultiSelectSource()
        {
            
        }
    }
}
