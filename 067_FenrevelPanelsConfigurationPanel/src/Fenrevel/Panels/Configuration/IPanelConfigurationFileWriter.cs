/*
 * Contract for saving a PanelConfigurationFile, either into a stream the caller supplies or into a
 * file at a given path.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration
{
    public interface IPanelConfigurationFileWriter
    {
        void WriteToStream(Stream stream, PanelConfigurationFile panelConfigurationFile);
        void WriteToFileSystemFile(string filePath, PanelConfigurationFile panelConfigurationFile);
    }
}
