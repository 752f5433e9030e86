using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>A calendar day (a holiday): month (1-12) and day of the month, one byte each.</summary>
    public sealed class Date : IFlashSerializable
    {
        public byte Month { get; set; }
        public byte Day { get; set; }

        public void Serialize(Stream stream)
        {
            stream.SerializeInt(Month, typeof(byte));
            stream.SerializeInt(Day, typeof(byte));
        }

        public void Deserialize(Stream stream)
        {
            Month = stream.DeserializeInt<byte>(typeof(byte));
            Day = stream.DeserializeInt<byte>(typeof(byte));
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
