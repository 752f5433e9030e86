using System.IO;
using System.Linq;

namespace RallaVel.PanelConvert
{
    /// <summary>Converts a configuration to another panel model (File, Convert).</summary>
    internal static class PanelConvert
    {
        /// <summary>
        /// The panel's image, in the record layouts of the target model, read again as that model
        /// (ReadFromStream's altModelNumber), or null when the model table has no such model.
        /// </summary>
        public static PDOPanel ConvertPanel(PanelModels panelModels, PDOPanel panel, string softwarePartNumber)
        {
            if (!panelModels.Any(m => m.SoftwarePartNumber == softwarePartNumber))
                return null;
            using (var ms = new MemoryStream())
            {
                panel.WriteToStream(ms, true, softwarePartNumber);
                ms.Position = 0;
                var converted = new PDOPanel();
                converted.ReadFromStream(ms, softwarePartNumber);
                return converted;
            }
        }
    }
}
