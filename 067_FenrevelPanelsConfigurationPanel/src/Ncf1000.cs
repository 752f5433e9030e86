/*
 * Stores a network card device record: the device flash header, Ethernet options, a one-byte
 * topology mode, four one-byte port speeds, a one-byte configuration value, three reserved bytes
 * and eight reserved uints. Serialize and Deserialize walk these parts in exactly that order.
 * Deserialize creates new header and options objects before letting each read its own bytes. Init
 * runs the shared field setup and then gives PortSpeeds a four-entry array whose entries all hold
 * the zero value of PortSpeed.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class Ncf1000 : IFlashDeviceRecord
    {
        /// <summary>
        /// These counts fix the array sizes in the stream. Together with the mode, speed and
        /// configuration values, the byte-wide run after the options holds 1 + 4 + 1 + 3 = 9
        /// values.
        /// </summary>
        public const int BytesReserved = 3;
        public const int UintsReserved = 8;
        public const int TotalPorts = 4;

        private PDeviceFlashHeader _deviceHeader;
        private EthernetOptions _options;
        private NetworkTopology _mode;
        private PortSpeed[] _portSpeeds;
        private NetworkConfiguration _configuration;
        private byte[] _reservedBytes;
        private uint[] _reservedUints;

        /// <summary>
        /// No backing field; reads and writes go through the Header member of _deviceHeader.
        /// </summary>
        public FlashHeader Header
        {
            get => _deviceHeader.Header;
            set => _deviceHeader.Header = value;
        }

        public PDeviceFlashHeader DeviceHeader
        {
            get => _deviceHeader;
            set => _deviceHeader = value;
        }

        public EthernetOptions Options
        {
            get => _options;
            set => _options = value;
        }

        public NetworkTopology Mode
        {
            get => _mode;
            set => _mode = value;
        }

        public PortSpeed[] PortSpeeds
        {
            get => _portSpeeds;
            set => _portSpeeds = value;
        }

        public NetworkConfiguration Configuration
        {
            get => _configuration;
            set => _configuration = value;
        }

        public byte[] ReservedBytes
        {
            get => _reservedBytes;
            set => _reservedBytes = value;
        }

        public uint[] ReservedUints
        {
            get => _reservedUints;
            set => _reservedUints = value;
        }

        public void Serialize(Stream stream)
        {
            _deviceHeader.Serialize(stream);
            _options.Serialize(stream);
            Structure.SerializeInt(stream, _mode, typeof(byte));
            // Port speeds use byte width on both write and read; widening one side alone shifts
            // the configuration and reserved fields that follow.
            Structure.SerializeIntArray(stream, _portSpeeds, TotalPorts, typeof(byte));
            Structure.SerializeInt(stream, _configuration, typeof(byte));
            Structure.SerializeIntArray(stream, _reservedBytes, BytesReserved, typeof(byte));
            Structure.SerializeIntArray(stream, _reservedUints, UintsReserved, typeof(uint));
        }

        public void Deserialize(Stream stream)
        {
            _deviceHeader = new PDeviceFlashHeader();
            _deviceHeader.Deserialize(stream);
            _options = new EthernetOptions();
            _options.Deserialize(stream);
            _mode = Structure.DeserializeInt<NetworkTopology>(stream, typeof(byte));
            _portSpeeds = Structure.DeserializeIntArray<PortSpeed>(stream, TotalPorts, typeof(byte));
            _configuration = Structure.DeserializeInt<NetworkConfiguration>(stream, typeof(byte));
            _reservedBytes = Structure.DeserializeIntArray<byte>(stream, BytesReserved, typeof(byte));
            _reservedUints = Structure.DeserializeIntArray<uint>(stream, UintsReserved, typeof(uint));
        }

        public void Init()
        {
            Structure.InitFields(this);
            PortSpeeds = new PortSpeed[TotalPorts];
        }
    }
}
