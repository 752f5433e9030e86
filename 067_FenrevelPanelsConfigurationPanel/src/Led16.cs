/*
 * Holds a device record made of a device flash header followed by a table of 48 point entries,
 * written and read in that order. Deserialize creates a new header before it reads that header's
 * bytes, and Init sizes the point table through Structure.NewArray.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class Led16 : IFlashDeviceWithPointsRecord
    {
        /// <summary>
        /// Point count used by Serialize, Deserialize and Init alike.
        /// </summary>
        public const int MaxPointCount = 48;

        private PDeviceFlashHeader _deviceHeader;
        private PointData[] _points;

        /// <summary>
        /// Has no field of its own; reads and writes go through the Header member of _deviceHeader.
        /// </summary>
        public FlashHeader Header
        {
            get => _deviceHeader.Header;
            set => _deviceHeader.Header = value;
        }

        public PDeviceFlashHeader DeviceHeader
        {
            get => _deviceHeader;
            set => _deviceHeader = value;
        }

        public PointData[] Points
        {
            get => _points;
            set => _points = value;
        }

        public void Serialize(Stream stream)
        {
            _deviceHeader.Serialize(stream);
            Structure.SerializeArray(stream, _points, MaxPointCount);
        }

        public void Deserialize(Stream stream)
        {
            _deviceHeader = new PDeviceFlashHeader();
            _deviceHeader.Deserialize(stream);
            _points = Structure.DeserializeArray<PointData>(stream, MaxPointCount);
        }

        public void Init()
        {
            Structure.InitFields(this);
            Points = Structure.NewArray<PointData>(MaxPointCount);
        }
    }
}
