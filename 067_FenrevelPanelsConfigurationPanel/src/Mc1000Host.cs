/*
 * Stores a host device record holding a device flash header, two ClientData entries and eight
 * ushort reserved slots, in that stream order. Each ClientData writes its own name, flags and
 * reserved values inside the array call, so any change to ClientData's layout moves everything
 * after the client table. Init sizes the client array to two through Structure.NewArray.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class Mc1000Host : IFlashDeviceRecord
    {
        /// <summary>
        /// Passed as the fixed count on write, on read and in Init.
        /// </summary>
        public const int MaximumMc1000ClientConnections = 2;
        public const int ReservedSize = 8;

        private PDeviceFlashHeader _deviceHeader;
        private ClientData[] _clients;
        private ushort[] _reservedBytes;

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

        public ClientData[] Clients
        {
            get => _clients;
            set => _clients = value;
        }

        public ushort[] ReservedBytes
        {
            get => _reservedBytes;
            set => _reservedBytes = value;
        }

        public void Serialize(Stream stream)
        {
            _deviceHeader.Serialize(stream);
            Structure.SerializeArray(stream, _clients, MaximumMc1000ClientConnections);
            Structure.SerializeIntArray(stream, _reservedBytes, ReservedSize, typeof(ushort));
        }

        public void Deserialize(Stream stream)
        {
            _deviceHeader = new PDeviceFlashHeader();
            _deviceHeader.Deserialize(stream);
            _clients = Structure.DeserializeArray<ClientData>(stream, MaximumMc1000ClientConnections);
            _reservedBytes = Structure.DeserializeIntArray<ushort>(stream, ReservedSize, typeof(ushort));
        }

        public void Init()
        {
            Structure.InitFields(this);
            Clients = Structure.NewArray<ClientData>(MaximumMc1000ClientConnections);
        }
    }
}
