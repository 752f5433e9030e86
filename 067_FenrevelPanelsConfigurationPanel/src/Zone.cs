using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// The zone record: a flash header followed by a fixed table of MaximumZones zone entries
    /// (Gen1.Zone is the same table of the older entries).
    /// </summary>
    public sealed class Zone : IFlashRecord
    {
        public const int MaximumZones = 1504;

        public FlashHeader Header { get; set; }
        public ZoneData[] ZoneData { get; set; }

        public void Serialize(Stream stream)
        {
            Header.Serialize(stream);
            stream.SerializeArray(ZoneData, MaximumZones);
        }

        public void Deserialize(Stream stream)
        {
            Header = new FlashHeader();
            Header.Deserialize(stream);
            ZoneData = stream.DeserializeArray<ZoneData>(MaximumZones);
        }

        public void Init()
        {
            this.InitFields();
            ZoneData = Structure.NewArray<ZoneData>(MaximumZones);
        }
    }
}
