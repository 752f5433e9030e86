/*
 * Holds one point of a device record as a fixed 30-byte entry. It has three single bytes for
 * address, sub-address and point type, a 21-byte name slot, function and flag bytes, and then two
 * little-endian 2-byte zone assignment values. Serialize and Deserialize walk the same field order
 * through the Structure helpers. The configuration reader builds these entries from
 * first-generation points, numbering Address from 1 and leaving SubAddress and PointType at their
 * defaults.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// One 30-byte point entry of a device record: the Gen1 entry (name, function, flags, zone
    /// assignment count and index) with the point's address, sub-address and point type added.
    /// </summary>
    public sealed class PointData : IFlashSerializable
    {
        public byte Address { get; set; }
        public byte SubAddress { get; set; }
        public PadDevicePointType PointType { get; set; }
        public string Name { get; set; }
        public PadDevicePointFunction Function { get; set; }
        /// <summary>PointFlags bits.</summary>
        public byte Flags { get; set; }
        public ushort ZoneAssignmentCount { get; set; }
        public ushort ZoneAssignmentIndex { get; set; }

        public void Serialize(Stream stream)
        {
            stream.SerializeInt(Address, typeof(byte));
            stream.SerializeInt(SubAddress, typeof(byte));
            stream.SerializeInt(PointType, typeof(byte));
            // The name slot is ASCII and zero padded: a longer name is cut to 21 characters on
            // write, and reading stops at the first zero byte.
            stream.SerializeString(Name, 21);
            stream.SerializeInt(Function, typeof(byte));
            stream.SerializeInt(Flags, typeof(byte));
            stream.SerializeInt(ZoneAssignmentCount, typeof(ushort));
            stream.SerializeInt(ZoneAssignmentIndex, typeof(ushort));
        }

        public void Deserialize(Stream stream)
        {
            Address = stream.DeserializeInt<byte>(typeof(byte));
            SubAddress = stream.DeserializeInt<byte>(typeof(byte));
            PointType = stream.DeserializeInt<PadDevicePointType>(typeof(byte));
            Name = stream.DeserializeString(21);
            Function = stream.DeserializeInt<PadDevicePointFunction>(typeof(byte));
            Flags = stream.DeserializeInt<byte>(typeof(byte));
            ZoneAssignmentCount = stream.DeserializeInt<ushort>(typeof(ushort));
            ZoneAssignmentIndex = stream.DeserializeInt<ushort>(typeof(ushort));
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
