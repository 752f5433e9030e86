/*
 * Keeps an observable list of NetworkReportingAccountPanel wrappers in step with a wrapped list of
 * NetworkedPanelViewModel items. The constructor subscribes to the source's change events and
 * wraps each item already present. After that, adds, removes and resets on the source are mirrored
 * here. RemoveCollectionChangedEvents detaches both each wrapper's own handlers and the source
 * handler.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace RallaVel
{
    internal class NetworkReportingAccountPanelCollection : ObservableCollection<NetworkReportingAccountPanel>
    {
        ObservableCollection<NetworkedPanelViewModel> _wrapped;

        public NetworkReportingAccountPanelCollection(ObservableCollection<NetworkedPanelViewModel> wrapped)
        {
            _wrapped = wrapped;
            _wrapped.CollectionChanged += _wrapped_CollectionChanged;
            _wrapped.ToList().ForEach(n => Add(new NetworkReportingAccountPanel(n)));
        }

        public void RemoveCollectionChangedEvents()
        {
            this.ToList().ForEach(n => n.RemoveWrappedPropertyChangedEvents());
            _wrapped.CollectionChanged -= _wrapped_CollectionChanged;
        }

        private void _wrapped_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    e.NewItems.OfType<NetworkedPanelViewModel>()
                        .Select(n => new NetworkReportingAccountPanel(n)).ToList().ForEach(n => Add(n));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Each removed source item is matched to its wrapper through Wrapped. When no
                    // wrapper matches, FirstOrDefault gives null and Remove finds nothing to
                    // remove.
                    e.OldItems.OfType<NetworkedPanelViewModel>().ToList()
                        .ForEach(n => Remove(this.FirstOrDefault(item => item.Wrapped == n)));
                    break;
                case NotifyCollectionChangedAction.Reset:
                    Clear();
                    break;
            }
        }
    }
}
