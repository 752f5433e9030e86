/*
 * A zone record: a flash header followed by a fixed block of 1504 ZoneData entries. Serialize
 * writes the header and then the array. Deserialize reads a new header and a new array in the same
 * order. Init sets defaults and allocates all 1504 entries.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash.Gen1
{
    internal sealed class Zone : IFlashRecord, IFlashSerializable
    {
        private FlashHeader _header;
        private ZoneData[] _zoneData;

        public Zone()
        {
        }

        public FlashHeader Header
        {
            get
            {
                return this._header;
            }
            set
            {
                this._header = value;
            }
        }

        public ZoneData[] ZoneData
        {
            get
            {
                return this._zoneData;
            }
            set
            {
                this._zoneData = value;
            }
        }

        public void Serialize(Stream stream)
        {
            this._header.Serialize(stream);
            // The count of 1504 is repeated in Deserialize and Init, and all three places must
            // agree.
            Structure.SerializeArray<ZoneData>(stream, this._zoneData, 1504);
        }

        public void Deserialize(Stream stream)
        {
            this._header = new FlashHeader();
            this._header.Deserialize(stream);
            this._zoneData = Structure.DeserializeArray<ZoneData>(stream, 1504);
        }

        public void Init()
        {
            Structure.InitFields(this);
            this.ZoneData = Structure.NewArray<ZoneData>(1504);
        }
    }
}
