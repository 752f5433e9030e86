using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// The software record: the panel application's name and version as one text, for example
    /// "PFC4064 v1.00", in a 41-byte slot after the header.
    /// </summary>
    public sealed class SoftwareAndVersion : IFlashRecord
    {
        public const int ApplicationNameLength = 41;

        public FlashHeader Header { get; set; }
        public string ApplicationName { get; set; }

        public void Serialize(Stream stream)
        {
            Header.Serialize(stream);
            stream.SerializeString(ApplicationName, ApplicationNameLength);
        }

        public void Deserialize(Stream stream)
        {
            Header = new FlashHeader();
            Header.Deserialize(stream);
            ApplicationName = stream.DeserializeString(ApplicationNameLength);
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
