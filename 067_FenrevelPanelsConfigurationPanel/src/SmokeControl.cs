/*
 * Reads and writes the smoke-control record in a fixed order: header, two-byte Flags, 49 reserved
 * bytes, then the zone-option table. Serialize and Deserialize must keep that order, because each
 * field is found only by its position.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// The smoke-control record: a 57-byte fixed part (header, flags, reserved bytes) followed by
    /// MaximumZoneOptions zone option entries.
    /// </summary>
    public sealed class SmokeControl : IFlashRecord
    {
        public const int ReservedSize = 49;
        public const int MaximumZoneOptions = 16;

        public FlashHeader Header { get; set; }
        public SmokeControlFlags Flags { get; set; }
        public byte[] ReservedBytes { get; set; }
        public SmokeControlZoneOptions[] SmokeControlZoneOptions { get; set; }

        public void Serialize(Stream stream)
        {
            Header.Serialize(stream);
            stream.SerializeInt(Flags, typeof(ushort));
            stream.SerializeIntArray(ReservedBytes, ReservedSize, typeof(byte));
            // Sixteen entries of 33 bytes each (2 + 2 + 29, from SmokeControlZoneOptions) make a
            // 528-byte table.
            stream.SerializeArray(SmokeControlZoneOptions, MaximumZoneOptions);
        }

        public void Deserialize(Stream stream)
        {
            Header = new FlashHeader();
            Header.Deserialize(stream);
            Flags = stream.DeserializeInt<SmokeControlFlags>(typeof(ushort));
            ReservedBytes = stream.DeserializeIntArray<byte>(ReservedSize, typeof(byte));
            SmokeControlZoneOptions = stream.DeserializeArray<SmokeControlZoneOptions>(MaximumZoneOptions);
        }

        public void Init()
        {
            this.InitFields();
            // This runs after InitFields, so the table Init leaves is the MaximumZoneOptions-entry
            // array from Structure.NewArray.
            SmokeControlZoneOptions = Structure.NewArray<SmokeControlZoneOptions>(MaximumZoneOptions);
        }
    }
}
