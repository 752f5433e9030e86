/*
 * Stores one daylight-saving change as four bytes in a fixed order: month, week, day of week,
 * hour. They are written and read through the Structure byte helpers, and Init only zeroes them
 * through InitFields.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// A daylight-saving change: month (1-12), week of the month, day of the week and hour, one
    /// byte each.
    /// </summary>
    public sealed class DstDate : IFlashSerializable
    {
        public byte Month { get; set; }
        public byte Week { get; set; }
        public byte DayOfWeek { get; set; }
        public byte Hour { get; set; }

        public void Serialize(Stream stream)
        {
            stream.SerializeInt(Month, typeof(byte));
            stream.SerializeInt(Week, typeof(byte));
            stream.SerializeInt(DayOfWeek, typeof(byte));
            stream.SerializeInt(Hour, typeof(byte));
        }

        /// <summary>
        /// Must read in the same order Serialize writes, or each byte lands in the wrong field.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            Month = stream.DeserializeInt<byte>(typeof(byte));
            Week = stream.DeserializeInt<byte>(typeof(byte));
            DayOfWeek = stream.DeserializeInt<byte>(typeof(byte));
            Hour = stream.DeserializeInt<byte>(typeof(byte));
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
