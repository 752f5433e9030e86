using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// One phone line of the dialer: its PhoneLineFlags bits in one byte.
    /// </summary>
    public sealed class PhoneLineConfiguration : IFlashSerializable
    {
        public byte Flags { get; set; }

        public void Serialize(Stream stream)
        {
            stream.SerializeInt(Flags, typeof(byte));
        }

        public void Deserialize(Stream stream)
        {
            Flags = stream.DeserializeInt<byte>(typeof(byte));
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
