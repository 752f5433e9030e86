using System.ComponentModel;

namespace RallaVel
{
    /// <summary>
    /// One panel of a network configuration: its number on the network (the panel ID in its
    /// system options) and its name, which the network window shows on the panel's tab.
    /// </summary>
    internal class NetworkedPanelViewModel : INotifyPropertyChanged
    {
        public NetworkedPanelViewModel(PDOPanel panel, NetworkSetupViewModel network)
        {
            Panel = panel;
            Network = network;
            panel._NetworkedPanelViewModel = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public PDOPanel Panel { get; }

        public NetworkSetupViewModel Network { get; }

        public int PanelNumber => Panel.PDOflash_system_options.it.my_panel_id;

        public PDOflash_ethernet_id PDOflash_ethernet_id => Panel.PDOflash_ethernet_id;

        public string NetworkPanelName
        {
            get { return Panel.PDOflash_system_options.panel_name; }
            set
            {
                Panel.PDOflash_system_options.panel_name = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NetworkPanelName)));
            }
        }
    }
}
