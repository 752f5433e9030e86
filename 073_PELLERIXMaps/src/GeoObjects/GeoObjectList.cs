using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace PELLERIX.Maps.GeoObjects
{
    /// <summary>
    /// delegate for customer ListClear event 
    /// </summary>
    /// <param name="collection"></param>
    public delegate void ListClearingHandler<T>(ObservableCollectionEx<T> collection);

    /// <summary>
    /// This class and the event declarations are necessary to capture the clear event 
    /// because this class does not use any of the other OC events when cleared
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public ObservableCollectionEx() : base()
        {

        }


        /// <summary>
        /// For some reason the clear event is not part of OC - so i need to explicitly define it here too
        /// </summary>
        private ListClearingHandler<T> _listClearing;


        /// <summary>
        /// Create customer list clear event
        /// </summary>
        public event ListClearingHandler<T> ListClearing
        {
            add
            {
                _listClearing += value;
            }
            remove
            {
                _listClearing -= value;
            }
        }
        /// <summary>
        /// Override base ClearItems implementation to trigger the customer clear event
        /// Note: The base class does not implement the clear event at all
        /// </summary>
        protected override void ClearItems()
        {
            // Called before base.ClearItems so handlers can still enumerate the items being
            // removed.
            if (_listClearing != null)
                _listClearing(this);

            base.ClearItems ();
        }



        private bool _largeUpdate = false;

        /// <summary>
        /// With this we convert all the Changed events to a single Reset event and thus allow for better 
        /// Performance for large updates of e.g. Undo and LargeUpdate
        /// </summary>
        public bool LargeUpdate { 
            get { return _largeUpdate;  }
            set { 
                // Turning LargeUpdate off raises one Reset standing for all changes made while it
                // was on; turning it on raises nothing.
                _largeUpdate = value;
                if (_largeUpdate == false)
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Handle LargeUpdate property by blocking the event if needed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // While LargeUpdate is on every change notification is dropped, not queued.
            if (LargeUpdate == false)
              base.OnCollectionChanged(e);
        }
    }

    /// <summary>
    /// This is just a list since it makes for nicer grouping in the property manager
    /// </summary>
    public class GeoObjectList : ObservableCollectionEx<GeoObject>
    {
        public GeoObjectList() : base()
        {

        }
    }
}
