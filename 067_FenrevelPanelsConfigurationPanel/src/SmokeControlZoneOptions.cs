/*
 * Moves one zone's smoke-control options to and from a stream as ParentZone (2 bytes), Flags (2
 * bytes) and 29 reserved bytes, 33 bytes in all. SmokeControl packs sixteen of these back to back,
 * so any width change here shifts every later entry.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// The 33-byte smoke-control options of one zone: its parent zone, its flags and reserved
    /// bytes.
    /// </summary>
    public sealed class SmokeControlZoneOptions : IFlashSerializable
    {
        public const int ReservedSize = 29;

        public ushort ParentZone { get; set; }
        public SmokeControlZoneOptionsFlags Flags { get; set; }
        public byte[] ReservedBytes { get; set; }

        public void Serialize(Stream stream)
        {
            stream.SerializeInt(ParentZone, typeof(ushort));
            stream.SerializeInt(Flags, typeof(ushort));
            stream.SerializeIntArray(ReservedBytes, ReservedSize, typeof(byte));
        }

        public void Deserialize(Stream stream)
        {
            // The entry has no header of its own, since it is read inside SmokeControl's record.
            ParentZone = stream.DeserializeInt<ushort>(typeof(ushort));
            Flags = stream.DeserializeInt<SmokeControlZoneOptionsFlags>(typeof(ushort));
            ReservedBytes = stream.DeserializeIntArray<byte>(ReservedSize, typeof(byte));
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
