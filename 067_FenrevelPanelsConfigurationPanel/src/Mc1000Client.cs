/*
 * Stores a client device record: the device flash header, a one-byte connection value and eight
 * ushort reserved slots, serialized and deserialized in that order. Deserialize creates a new
 * header before reading it. Init calls Structure.InitFields and does nothing else.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class Mc1000Client : IFlashDeviceRecord
    {
        public const int ReservedSize = 8;

        private PDeviceFlashHeader _deviceHeader;
        private Mc1000ClientConnection _clientConnection;
        private ushort[] _reservedBytes;

        /// <summary>
        /// Has no field of its own; it passes through to the Header member of _deviceHeader.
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

        public Mc1000ClientConnection ClientConnection
        {
            get => _clientConnection;
            set => _clientConnection = value;
        }

        public ushort[] ReservedBytes
        {
            get => _reservedBytes;
            set => _reservedBytes = value;
        }

        public void Serialize(Stream stream)
        {
            _deviceHeader.Serialize(stream);
            // The connection value is written at byte width, and Deserialize reads it back at byte
            // width; the two must agree.
            Structure.SerializeInt(stream, _clientConnection, typeof(byte));
            Structure.SerializeIntArray(stream, _reservedBytes, ReservedSize, typeof(ushort));
        }

        public void Deserialize(Stream stream)
        {
            _deviceHeader = new PDeviceFlashHeader();
            _deviceHeader.Deserialize(stream);
            _clientConnection = Structure.DeserializeInt<Mc1000ClientConnection>(stream, typeof(byte));
            _reservedBytes = Structure.DeserializeIntArray<ushort>(stream, ReservedSize, typeof(ushort));
        }

        public void Init()
        {
            Structure.InitFields(this);
        }
    }
}
