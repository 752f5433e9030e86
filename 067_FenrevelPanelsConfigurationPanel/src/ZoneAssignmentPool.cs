using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// The zone assignment pool: MaximumPoolEntries two-byte zone numbers (1-based, 0 unused).
    /// A point's zones are the entries from its ZoneAssignmentIndex, ZoneAssignmentCount long.
    /// </summary>
    public sealed class ZoneAssignmentPool : IFlashRecord
    {
        public const int MaximumPoolEntries = 2048;

        public FlashHeader Header { get; set; }
        public ushort[] ZonePools { get; set; }

        public void Serialize(Stream stream)
        {
            Header.Serialize(stream);
            stream.SerializeIntArray(ZonePools, MaximumPoolEntries, typeof(ushort));
        }

        public void Deserialize(Stream stream)
        {
            Header = new FlashHeader();
            Header.Deserialize(stream);
            ZonePools = stream.DeserializeIntArray<ushort>(MaximumPoolEntries, typeof(ushort));
        }

        public void Init()
        {
            this.InitFields();
            ZonePools = new ushort[MaximumPoolEntries];
        }
    }
}
