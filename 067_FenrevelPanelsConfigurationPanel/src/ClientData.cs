/*
 * Holds one client entry: a name, a flag set and eight reserved ushort slots. Serialize writes
 * them to a stream in a fixed order, and Deserialize reads them back in the same order, so any
 * change to one method must be made in the other.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class ClientData : IFlashSerializable
    {
        /// <summary>
        /// Fixed length passed with Name to both string calls; reading with a different value than
        /// was written shifts every field after it.
        /// </summary>
        public const int StandardTextLength = 21;
        public const int ReservedSize = 8;

        private string _name;
        private ClientDataClientFlags _clientFlags;
        private ushort[] _reservedBytes;

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public ClientDataClientFlags ClientFlags
        {
            get => _clientFlags;
            set => _clientFlags = value;
        }

        public ushort[] ReservedBytes
        {
            get => _reservedBytes;
            set => _reservedBytes = value;
        }

        public void Serialize(Stream stream)
        {
            Structure.SerializeString(stream, _name, StandardTextLength);
            // Flags are written at ushort width, and the read in Deserialize uses that width too;
            // the two must agree or the reserved values are read from the wrong place.
            Structure.SerializeInt(stream, _clientFlags, typeof(ushort));
            Structure.SerializeIntArray(stream, _reservedBytes, ReservedSize, typeof(ushort));
        }

        public void Deserialize(Stream stream)
        {
            _name = Structure.DeserializeString(stream, StandardTextLength);
            _clientFlags = Structure.DeserializeInt<ClientDataClientFlags>(stream, typeof(ushort));
            _reservedBytes = Structure.DeserializeIntArray<ushort>(stream, ReservedSize, typeof(ushort));
        }

        public void Init()
        {
            // InitFields runs here; ReservedBytes gets a zeroed array of ReservedSize.
            Structure.InitFields(this);
            _reservedBytes = new ushort[ReservedSize];
        }
    }
}
