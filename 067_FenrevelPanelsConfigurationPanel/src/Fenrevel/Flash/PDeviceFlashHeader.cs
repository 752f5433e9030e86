using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// The 31-byte header of a P-Link device record: the flash header, the device type, its
    /// P-Link address, a 21-byte name slot and two bytes of device flags.
    /// </summary>
    public sealed class PDeviceFlashHeader : IFlashSerializable
    {
        public const int NameLength = 21;

        public FlashHeader Header { get; set; }
        public PLinkDeviceType DeviceType { get; set; }
        public byte Address { get; set; }
        public string Name { get; set; }
        public ushort Flags { get; set; }

        public void Serialize(Stream stream)
        {
            Header.Serialize(stream);
            stream.SerializeInt(DeviceType, typeof(byte));
            stream.SerializeInt(Address, typeof(byte));
            stream.SerializeString(Name, NameLength);
            stream.SerializeInt(Flags, typeof(ushort));
        }

        public void Deserialize(Stream stream)
        {
            Header = new FlashHeader();
            Header.Deserialize(stream);
            DeviceType = stream.DeserializeInt<PLinkDeviceType>(typeof(byte));
            Address = stream.DeserializeInt<byte>(typeof(byte));
            Name = stream.DeserializeString(NameLength);
            Flags = stream.DeserializeInt<ushort>(typeof(ushort));
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
