using System.IO;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace Fenrevel.Panels.Configuration
{
    /// <summary>
    /// Writes what PanelConfigurationFileReader reads: for each panel a 32-bit byte count, then its
    /// records in order. Each record keeps its own header data type; the writer sets the header
    /// length to the record's serialized size.
    /// </summary>
    public sealed class PanelConfigurationFileWriter : IPanelConfigurationFileWriter
    {
        public void WriteToStream(Stream stream, PanelConfigurationFile panelConfigurationFile)
        {
            foreach (var panel in panelConfigurationFile)
            {
                var body = new MemoryStream();
                foreach (var record in panel)
                {
                    var recordStream = new MemoryStream();
                    record.Serialize(recordStream);
                    record.Header.Length = (ushort)recordStream.Length;
                    record.Serialize(body);
                }
                stream.SerializeInt((uint)body.Length, typeof(uint));
                body.WriteTo(stream);
            }
        }

        public void WriteToFileSystemFile(string filePath, PanelConfigurationFile panelConfigurationFile)
        {
            using (var stream = File.Create(filePath))
            {
                WriteToStream(stream, panelConfigurationFile);
            }
        }
    }
}
