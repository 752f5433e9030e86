using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// The 6-byte header in front of every flash record: the record's data type, its length in
    /// bytes (header included) and its flags, two bytes each.
    /// </summary>
    public sealed class FlashHeader : IFlashSerializable
    {
        public FlashDataType DataType { get; set; }
        public ushort Length { get; set; }
        public ushort Flags { get; set; }

        public void Serialize(Stream stream)
        {
            stream.SerializeInt(DataType, typeof(ushort));
            stream.SerializeInt(Length, typeof(ushort));
            stream.SerializeInt(Flags, typeof(ushort));
        }

        public void Deserialize(Stream stream)
        {
            DataType = stream.DeserializeInt<FlashDataType>(typeof(ushort));
            Length = stream.DeserializeInt<ushort>(typeof(ushort));
            Flags = stream.DeserializeInt<ushort>(typeof(ushort));
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
