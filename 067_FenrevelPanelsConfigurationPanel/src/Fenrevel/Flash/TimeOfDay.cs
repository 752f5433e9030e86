/*
 * Stores a time of day as two bytes, hour then minute, written and read in that order through the
 * Structure helpers. No range is checked, so any byte value round-trips unchanged.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>A time of day: hour and minute, one byte each.</summary>
    public sealed class TimeOfDay : IFlashSerializable
    {
        public byte Hour { get; set; }
        public byte Minute { get; set; }

        public void Serialize(Stream stream)
        {
            stream.SerializeInt(Hour, typeof(byte));
            stream.SerializeInt(Minute, typeof(byte));
        }

        public void Deserialize(Stream stream)
        {
            Hour = stream.DeserializeInt<byte>(typeof(byte));
            Minute = stream.DeserializeInt<byte>(typeof(byte));
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
