// Stand-in for FirmIntegrationClass of the MELRILIX PSI desktop integration COM server (MELRILIX.Pfx.PSI.ComInterop):
// answers GetFirmSettings from the firm's settings in FirmSettings.xml (beside this assembly), in the
// XML that the SDK deserialises.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MELRILIX.Pfx.PSI.ComInterop
{
    public class FirmIntegrationClass
    {
        private static readonly string DataFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(FirmIntegrationClass).Assembly.CodeBase).LocalPath), "FirmSettings.xml");

        /// <summary>
        /// The list of the given kind; an argument picks the entries whose Parent it is (the business units of an
        /// office, the sub types of a custom client type). An unknown kind gives an empty reply.
        /// </summary>
        public string GetFirmSettings(int sourceProcessorID, int targetProcessorID, string sessionGuid, int kind, string argument)
        {
            var setting = XDocument.Load(DataFile).Root.Elements("Setting")
                .FirstOrDefault(s => (int)s.Attribute("Kind") == kind);
            if (setting == null)
                return string.Empty;

            string item = (string)setting.Attribute("Item");
            var entries = setting.Elements("Entry")
                .Where(e => string.IsNullOrEmpty(argument) || string.Equals((string)e.Attribute("Parent"), argument, StringComparison.OrdinalIgnoreCase))
                .Select(e => new XElement(item, new XElement("Id", (string)e.Attribute("Id")), new XElement("Name", (string)e.Attribute("Name"))));
            return new XElement("ArrayOf" + item, entries).ToString();
        }
    }
}
