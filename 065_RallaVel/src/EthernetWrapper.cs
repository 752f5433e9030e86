/*
 * Maps three addressing switches onto bits of an Ethernet card record's flags word. Each wrapper
 * holds a getter and a setter over its owner's flags, so every property reads and writes the
 * record live. The subclasses only supply those accessors for the other card record types.
 */
using System;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel
{
    /// <summary>
    /// The addressing switches of a card's Ethernet settings (067's EthernetConfigurationFlags in
    /// ethernet_options.flags), read and written in the card's record.
    /// </summary>
    internal class EthernetWrapper
    {
        private readonly Func<ushort> _getFlags;
        private readonly Action<ushort> _setFlags;

        public EthernetWrapper(PDOflash_fcb_1000 owner)
            : this(() => owner.it.ethernet_options.flags, value => owner.it.ethernet_options.flags = value)
        {
        }

        /// <summary>
        /// Lets a subclass point the shared switch logic at its own record's flags.
        /// </summary>
        protected EthernetWrapper(Func<ushort> getFlags, Action<ushort> setFlags)
        {
            _getFlags = getFlags;
            _setFlags = setFlags;
        }

        public bool DHCP_ENABLED
        {
            get { return Get(EthernetConfigurationFlags.DhcpEnabled); }
            set { Set(EthernetConfigurationFlags.DhcpEnabled, value); }
        }

        public bool AUTOMATIC_PRIVATE_IP_ADDRESS
        {
            get { return Get(EthernetConfigurationFlags.AutomaticPrivateIPAddress); }
            set { Set(EthernetConfigurationFlags.AutomaticPrivateIPAddress, value); }
        }

        /// <summary>DNS servers from DHCP, unless the user gave their addresses.</summary>
        public bool DNS_FROM_DHCP_SERVER
        {
            // The stored bit means the opposite, so true here is a clear bit.
            get { return !Get(EthernetConfigurationFlags.UserSpecifiedDnsServerAddress); }
            set { Set(EthernetConfigurationFlags.UserSpecifiedDnsServerAddress, !value); }
        }

        private bool Get(EthernetConfigurationFlags flag)
        {
            // Any set bit of the flag counts as on.
            return (_getFlags() & (ushort)flag) != 0;
        }

        private void Set(EthernetConfigurationFlags flag, bool value)
        {
            // Read-modify-write keeps the other bits: with flags 0x0003 and a flag bit 0x0002,
            // false writes 0x0001 and true leaves 0x0003.
            _setFlags(value ? (ushort)(_getFlags() | (ushort)flag) : (ushort)(_getFlags() & ~(ushort)flag));
        }
    }

    internal class EthernetWrapperNCE1000 : EthernetWrapper
    {
        public EthernetWrapperNCE1000(PDOflash_nce_1000 owner)
            : base(() => owner.it.ethernet_options.flags, value => owner.it.ethernet_options.flags = value)
        {
        }
    }

    internal class EthernetWrapperNCF1000 : EthernetWrapper
    {
        public EthernetWrapperNCF1000(PDOflash_ncf_1000 owner)
            : base(() => owner.it.ethernet_options.flags, value => owner.it.ethernet_options.flags = value)
        {
        }
    }
}
