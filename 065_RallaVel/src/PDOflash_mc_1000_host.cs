/*
 * Wraps the flash record for the host side of an MC-1000. Besides the usual header-backed device
 * properties, it reads two client connection slots out of the record's raw body. ClientName and
 * ClientInUse index into the body by slot and return the name text and in-use bit that the Client1
 * and Client2 properties expose. The client panel IDs are computed from the host's own address,
 * not read from the body.
 */
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of the host side of an MC-1000, with the device members the device grids show.</summary>
    internal class PDOflash_mc_1000_host : PDOflash_item<flash_mc_1000_host>, IPDODevice, INotifyPropertyChanged
    {
        public PDOflash_mc_1000_host()
        {
            it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PLINK_MC_1000_HOST_SIDE_DEV_TYPE;
            it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_MC_1000_HOST_SIDE_TYPE;
            // The header length is the marshalled size of the full record, body included.
            it.pdevice_flash_hdr.flash_hdr.length = (ushort)Marshal.SizeOf(it);
            Name = "MC-1000 Host";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        public PDOPanel Panel { get; set; }

        public pdevice_flash_header PDeviceFlashHeader => it.pdevice_flash_hdr;

        public string Name
        {
            get { return it.pdevice_flash_hdr.name; }
            set
            {
                it.pdevice_flash_hdr.name = DeviceHelpers.PrepDeviceNameString(value);
                NotifyPropertyChanged("Name");
            }
        }

        public string Type
        {
            get { return Utils.LookupDeviceType(it.pdevice_flash_hdr.type); }
            set { }
        }

        public pdevice_flash_header.EnumDeviceTypes DeviceType
        {
            get { return it.pdevice_flash_hdr.type; }
            set { it.pdevice_flash_hdr.type = value; }
        }

        public byte Address
        {
            get { return it.pdevice_flash_hdr.address; }
            set
            {
                // The previous address is kept for the helper call, which runs after the new one
                // is stored and announced.
                byte oldValue = it.pdevice_flash_hdr.address;
                it.pdevice_flash_hdr.address = value;
                NotifyPropertyChanged("Address");
                DeviceHelpers.HandleDeviceAddressChange(this, oldValue);
            }
        }

        public ushort Flags
        {
            get { return it.pdevice_flash_hdr.flags; }
            set { it.pdevice_flash_hdr.flags = value; }
        }

        public ushort FlagsClassABit
        {
            get { return this.GetClassABit(); }
            set { this.SetClassABit(value); }
        }

        // The body holds two client connections (067's ClientData: a 21-byte name, 16-bit flags,
        // 16 reserved bytes), then 16 reserved bytes.
        const int ClientLength = 39, NameLength = 21, InUseFlag = 0x0001;

        /// <summary>
        /// Client 0's name is bytes 0 to 20 of the body and client 1's name is bytes 39 to 59.
        /// ASCII decoding with trailing NULs trimmed turns a zero-padded field into plain text.
        /// With no body, a zeroed buffer of BodyLength is decoded instead, which yields an empty
        /// name.
        /// </summary>
        string ClientName(int client)
        {
            var body = it.body ?? new byte[flash_mc_1000_host.BodyLength];
            return System.Text.Encoding.ASCII.GetString(body, client * ClientLength, NameLength).TrimEnd('\0');
        }

        /// <summary>
        /// Tests bit 0 of the flags byte right after the name, at offset 21 for client 0 and 60 for
        /// client 1. A missing body counts as not in use.
        /// </summary>
        bool ClientInUse(int client)
        {
            return it.body != null && (it.body[client * ClientLength + NameLength] & InUseFlag) != 0;
        }

        /// <summary>
        /// These four properties decode the body on every read and raise no change notification.
        /// </summary>
        public bool Client1InUse => ClientInUse(0);
        public bool Client2InUse => ClientInUse(1);
        public string Client1PanelName => ClientName(0);
        public string Client2PanelName => ClientName(1);

        /// <summary>A client's panel ID is twice the host's address plus its connection (0 or 1), as 066 numbers them.</summary>
        public int Client1PanelID => Address * 2;
        /// <summary>
        /// Address is a byte, so the IDs stay within 0 to 511. For example, an address of 5 gives
        /// IDs 10 and 11.
        /// </summary>
        public int Client2PanelID => Address * 2 + 1;
    }
}
