/*
 * Lays out the phone dialer record byte for byte. Dialer writes its P-Link device header, then
 * exactly 20 table entries and 2 phone line configurations. Each DialerTableEntry writes a flags
 * byte, an event-mask byte and two DialerTarget slots of 41 + 11 + 1 bytes. Reading follows the
 * same field order and creates each nested object before filling it. With a 31-byte header,
 * 108-byte entries and 1-byte lines, the record takes 31 + 20 × 108 + 2 = 2193 bytes.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// One phone dialer table entry: flags, event mask, then the primary and secondary targets.
    /// </summary>
    public sealed class DialerTableEntry : IFlashSerializable
    {
        public DialerTableEntryFlags Flags { get; set; }
        public DialerTableEventMask EventMask { get; set; }
        public DialerTarget PrimaryTarget { get; set; }
        public DialerTarget SecondaryTarget { get; set; }

        public void Serialize(Stream stream)
        {
            stream.SerializeInt(Flags, typeof(byte));
            stream.SerializeInt(EventMask, typeof(byte));
            PrimaryTarget.Serialize(stream);
            SecondaryTarget.Serialize(stream);
        }

        public void Deserialize(Stream stream)
        {
            Flags = stream.DeserializeInt<DialerTableEntryFlags>(typeof(byte));
            EventMask = stream.DeserializeInt<DialerTableEventMask>(typeof(byte));
            PrimaryTarget = new DialerTarget();
            PrimaryTarget.Deserialize(stream);
            SecondaryTarget = new DialerTarget();
            SecondaryTarget.Deserialize(stream);
        }

        public void Init()
        {
            this.InitFields();
        }
    }

    /// <summary>
    /// The phone dialer record: device header, then DialerTableEntries table entries, then
    /// PhoneLineMaximum phone line configurations (Gen1.Dialer is the older layout).
    /// </summary>
    public sealed class Dialer : IFlashDeviceRecord
    {
        public const int DialerTableEntries = 20;
        public const int PhoneLineMaximum = 2;

        /// <summary>
        /// Header has no storage of its own: it reads and writes DeviceHeader.Header, so
        /// DeviceHeader must be set, by Init or Deserialize, before Header is used.
        /// </summary>
        public FlashHeader Header
        {
            get => DeviceHeader.Header;
            set => DeviceHeader.Header = value;
        }

        public PDeviceFlashHeader DeviceHeader { get; set; }
        public DialerTableEntry[] DialerTables { get; set; }
        public PhoneLineConfiguration[] LineConfigurations { get; set; }

        public void Serialize(Stream stream)
        {
            DeviceHeader.Serialize(stream);
            stream.SerializeArray(DialerTables, DialerTableEntries);
            stream.SerializeArray(LineConfigurations, PhoneLineMaximum);
        }

        public void Deserialize(Stream stream)
        {
            DeviceHeader = new PDeviceFlashHeader();
            DeviceHeader.Deserialize(stream);
            DialerTables = stream.DeserializeArray<DialerTableEntry>(DialerTableEntries);
            LineConfigurations = stream.DeserializeArray<PhoneLineConfiguration>(PhoneLineMaximum);
        }

        public void Init()
        {
            this.InitFields();
            // InitFields creates the device header but leaves the array fields null, so both
            // tables are filled here with initialised entries of their fixed counts.
            DialerTables = Structure.NewArray<DialerTableEntry>(DialerTableEntries);
            LineConfigurations = Structure.NewArray<PhoneLineConfiguration>(PhoneLineMaximum);
        }
    }
}
