using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// The system options record: the panel's name (41-byte slot), its network panel id and the
    /// system option flags (two bytes).
    /// Gen1.SystemOptions is the older layout.
    /// </summary>
    public sealed class SystemOptions : IFlashRecord
    {
        public const int PanelNameLength = 41;

        public FlashHeader Header { get; set; }
        public string PanelName { get; set; }
        public byte PanelId { get; set; }
        public SystemOptionFlags SystemOptionFlags { get; set; }

        public void Serialize(Stream stream)
        {
            Header.Serialize(stream);
            stream.SerializeString(PanelName, PanelNameLength);
            stream.SerializeInt(PanelId, typeof(byte));
            stream.SerializeInt(SystemOptionFlags, typeof(ushort));
        }

        public void Deserialize(Stream stream)
        {
            Header = new FlashHeader();
            Header.Deserialize(stream);
            PanelName = stream.DeserializeString(PanelNameLength);
            PanelId = stream.DeserializeInt<byte>(typeof(byte));
            SystemOptionFlags = stream.DeserializeInt<SystemOptionFlags>(typeof(ushort));
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
