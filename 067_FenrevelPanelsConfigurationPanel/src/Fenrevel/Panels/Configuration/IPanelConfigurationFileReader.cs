/*
 * Contract for loading a PanelConfigurationFile, either from an already open stream or from a file
 * path.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration
{
    public interface IPanelConfigurationFileReader
    {
        PanelConfigurationFile ReadFromStream(Stream stream);
        PanelConfigurationFile ReadFromFileSystemFile(string filePath);
    }
}
