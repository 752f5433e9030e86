/*
 * Adapts a NetworkedPanelViewModel for account reporting: it reads the panel number and name from
 * the wrapped object and adds a local Selected flag. The constructor subscribes to the wrapped
 * object's PropertyChanged and relays PanelNumber and NetworkPanelName changes as its own. Until
 * RemoveWrappedPropertyChangedEvents is called, the wrapped object's event keeps a reference to
 * this adapter.
 */
using System;
using System.ComponentModel;
using System.Net.Sockets;

namespace RallaVel
{
    class NetworkReportingAccountPanel : INotifyPropertyChanged
    {
        public NetworkReportingAccountPanel(NetworkedPanelViewModel wrapped)
        {
            Wrapped = wrapped;
            // A null argument fails here with a NullReferenceException.
            Wrapped.PropertyChanged += _wrapped_PropertyChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public NetworkedPanelViewModel Wrapped { get; }
        public int PanelNumber
        {
            get { return Wrapped.PanelNumber; }
        }
        public string NetworkPanelName
        {
            get
            {
                string result = Wrapped.NetworkPanelName;
                if(string.IsNullOrWhiteSpace(result))
                {
                    // A blank or whitespace-only name falls back to a generated label, so panel 3
                    // with the name "  " reports "Panel 3".
                    result = $"Panel {PanelNumber}";
                }
                return result;
            }
        }

        public bool Selected
        {
            get { return _selected; }

            set
            {
                // Selected is raised only on a real change; assigning the current value raises
                // nothing.
                if (_selected != value)
                {
                    _selected = value;
                    NotifyPropertyChanged("Selected");
                }
            }
        }
        private bool _selected;

        public void RemoveWrappedPropertyChangedEvents()
        {
            Wrapped.PropertyChanged -= _wrapped_PropertyChanged;
        }

        private void _wrapped_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PanelNumber")
            {
                NotifyPropertyChanged("PanelNumber");
            }
            else
                if (e.PropertyName == "NetworkPanelName")
            {
                NotifyPropertyChanged("NetworkPanelName");
            }
        }

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
