/*
 * Exposes a panel's MC1000 host and client device views to data binding and raises change
 * notifications for a derived flag. IsHostWithDevicesDefined is recomputed on every read from the
 * current role and the host view. HostOrClient, AddHost and CallWhenDeviceDeleted each raise a
 * notification for it. AddClient does not, because the flag never reads Clients. Device creation
 * is delegated to the panel, and a non-empty result string from the panel becomes an exception.
 */
namespace RallaVel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// This class is for a little syntax sugar in the MC1000 xaml
    /// </summary>
    internal class MC1000Wrapper : INotifyPropertyChanged
    {
        /// <summary>
        /// Source of the Hosts and Clients views; assigned once in the constructor.
        /// </summary>
        private readonly PDOPanel _panel;

        public MC1000Wrapper(PDOPanel panel)
        {
            this._panel = panel;
        }

        private Enum_HostOrClient _hostOrClient;

        internal enum Enum_HostOrClient
        {
            Host,
            Client,
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Enum_HostOrClient HostOrClient
        {
            get { return this._hostOrClient; }
            set
            {
                this._hostOrClient = value;
                this.NotifyPropertyChanged("HostOrClient");
                // The derived flag depends on the role, so bindings to it must be told to re-read.
                this.NotifyPropertyChanged("IsHostWithDevicesDefined");
            }
        }

        public bool IsHostWithDevicesDefined
        {
            // Enumerates the collection view, so items hidden by the view's filter are not
            // counted; true only when the role is Host and at least one visible item is a
            // PDOflash_mc_1000_host.
            get { return (this._hostOrClient == Enum_HostOrClient.Host) && this.Hosts.OfType<PDOflash_mc_1000_host>().Any(); }
        }

        public ICollectionView Hosts
        {
            get { return this._panel.CollectionViewSourceDeviceMC1000Host.View; }
        }

        public IEnumerable<PDOflash_mc_1000_host> HostsAsEnumerable => this.Hosts.OfType<PDOflash_mc_1000_host>();

        public ICollectionView Clients
        {
            get { return this._panel.CollectionViewSourceDeviceMC1000Client.View; }
        }

        internal void AddHost()
        {
            string result = this._panel.AddDevice(pdevice_flash_header.EnumDeviceTypes.PLINK_MC_1000_HOST_SIDE_DEV_TYPE, 0);
            // A non-empty return is an error message; rethrowing it means a failed add raises no
            // notification.
            if (!string.IsNullOrEmpty(result))
            {
                throw new Exception(result);
            }
            this.NotifyPropertyChanged("IsHostWithDevicesDefined");
        }

        internal void AddClient()
        {
            string result = this._panel.AddDevice(pdevice_flash_header.EnumDeviceTypes.PLINK_MC_1000_CLIENT_SIDE_DEV_TYPE, 0);
            if (!string.IsNullOrEmpty(result))
            {
                throw new Exception(result);
            }
        }

        /// <summary>
        /// Callers invoke this after a removal, because the host view can change without this class
        /// seeing it.
        /// </summary>
        internal void CallWhenDeviceDeleted()
        {
            this.NotifyPropertyChanged("IsHostWithDevicesDefined");
        }

        private void NotifyPropertyChanged(String info)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
    }
}
