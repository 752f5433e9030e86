// Stand-in for ClientIntegrationClass of the MELRILIX PSI desktop integration COM server (MELRILIX.Pfx.PSI.ComInterop):
// keeps the clients it is given in memory (client id, name, type), reads them from Excel (ClosedXML),
// XML and templates, writes exports, and replies in the XML that the SDK deserialises.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ClosedXML.Excel;

namespace MELRILIX.Pfx.PSI.ComInterop
{
    public class ClientIntegrationClass
    {
        private static readonly XNamespace Ns = "http://www.melrilix.com/pfx.net/psi/";

        /// <summary>Passed in the template slot when the data slot holds a serialised request.</summary>
        private const string RequestVersion = "1.0.0.3";

        private class StoredClient
        {
            public string Name;
            public string Type;
        }

        private readonly Dictionary<string, StoredClient> clients = new Dictionary<string, StoredClient>();

        public string AddClientsWithTemplate(int sourceProcessorID, int targetProcessorID, string sessionGuid, string templateFilePath)
        {
            return FromTemplate(templateFilePath, false);
        }

        public string UpdateClientsWithTemplate(int sourceProcessorID, int targetProcessorID, string sessionGuid, string templateFilePath)
        {
            return FromTemplate(templateFilePath, true);
        }

        public string AddClientsWithData(int sourceProcessorID, int targetProcessorID, string sessionGuid, int mode, string data, string clientType, string officeGuid, string businessGuid, string templateFilePath, int silentMode)
        {
            return Process(mode, data, clientType, templateFilePath, false);
        }

        public string UpdateClientsWithData(int sourceProcessorID, int targetProcessorID, string sessionGuid, int mode, string data, string clientType, string officeGuid, string businessGuid, string templateFilePath, int silentMode)
        {
            return Process(mode, data, clientType, templateFilePath, true);
        }

        /// <summary>Mode 4 takes an Excel file, mode 5 XML; the template records the source and the client type.</summary>
        public void CreateTemplate(int sourceProcessorID, int targetProcessorID, string sessionGuid, int mode, string data, string clientType, string templateFilePath)
        {
            if (mode != 4 && mode != 5)
                throw new ArgumentException("Unknown template mode " + mode);
            if (templateFilePath == RequestVersion)
            {
                templateFilePath = Field(data, "TemplateFilePath");
                data = Field(data, mode == 4 ? "ExcelFilePath" : "XmlData");
            }
            new XElement("Template", new XAttribute("Mode", mode - 3), new XAttribute("ClientType", clientType), new XElement("Data", data))
                .Save(templateFilePath);
        }

        /// <summary>The clients whose properties have the values of every filter expression.</summary>
        public string ExportClients(int sourceProcessorID, int targetProcessorID, string sessionGuid, int exportType, string filterCondition)
        {
            var filters = XDocument.Parse(filterCondition).Root.Elements("Expression")
                .Select(e => new { Property = (string)e.Element("PropertyName"), Value = (string)e.Element("Value") }).ToList();
            var chosen = clients.Where(c => filters.All(f => Property(c.Key, c.Value, f.Property) == f.Value));
            return new XElement(Ns + "ArrayOfClientBase", chosen.Select(c => ClientElement(c.Key))).ToString();
        }

        /// <summary>Writes the clients of the type to an Excel file (client id and name columns).</summary>
        public string ExportClientsWithTemplate(int sourceProcessorID, int targetProcessorID, string sessionGuid, string clientType, int exportType, string templateFilePath, string outputFilePath, int silentMode)
        {
            var chosen = clients.Where(c => c.Value.Type == clientType).ToList();
            using (var book = new XLWorkbook())
            {
                var sheet = book.Worksheets.Add("Clients");
                sheet.Cell(1, 1).Value = "ClientId";
                sheet.Cell(1, 2).Value = "Name";
                for (int i = 0; i < chosen.Count; i++)
                {
                    sheet.Cell(i + 2, 1).Value = chosen[i].Key;
                    sheet.Cell(i + 2, 2).Value = chosen[i].Value.Name;
                }
                book.SaveAs(outputFilePath);
            }
            return new XElement("SdkExportResult", new XElement("Success", "true"), new XElement("Count", chosen.Count),
                new XElement("OutputFilePath", outputFilePath)).ToString();
        }

        private string FromTemplate(string templateFilePath, bool update)
        {
            var template = XElement.Load(templateFilePath);
            return Process((int)template.Attribute("Mode"), (string)template.Element("Data"), (string)template.Attribute("ClientType"), string.Empty, update);
        }

        /// <summary>
        /// Modes 1 and 7 read an Excel file, 2 and 8 XML, 3, 9 and 10 a serialised client list, 6 and 13 a Client
        /// Manager e-mail address, 11 and 12 a template request. Adds take new client ids only, updates known ones only.
        /// </summary>
        private string Process(int mode, string data, string clientType, string templateFilePath, bool update)
        {
            bool request = templateFilePath == RequestVersion;
            List<KeyValuePair<string, string>> given;
            switch (mode)
            {
                case 11:
                case 12:
                    return FromTemplate(Field(data, "TemplateFilePath"), update);
                case 6:
                case 13:
                    string email = request ? Field(data, "EmailAddress") : data;
                    given = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(email, email) };
                    break;
                case 1:
                case 7:
                    given = ReadExcel(request ? Field(data, "ExcelFilePath") : data);
                    break;
                case 2:
                case 8:
                    given = ReadXml(request ? Field(data, "XmlData") : data);
                    break;
                case 3:
                case 9:
                case 10:
                    given = ReadXml(data);
                    break;
                default:
                    throw new ArgumentException("Unknown client method " + mode);
            }

            string type = string.IsNullOrEmpty(clientType) ? "CUSTOM" : clientType;
            var done = new List<string>();
            foreach (var client in given)
            {
                if (clients.ContainsKey(client.Key) == update)
                {
                    clients[client.Key] = new StoredClient { Name = client.Value, Type = type };
                    done.Add(client.Key);
                }
            }
            string message = string.Format("{0} of {1} clients {2}.", done.Count, given.Count, update ? "updated" : "added");
            return new XElement(Ns + "SdkResult",
                new XElement(Ns + "Message", message),
                new XElement(Ns + "Result", done.Select(ClientElement)),
                new XElement(Ns + "Success", done.Count == given.Count ? "true" : "false")).ToString();
        }

        private XElement ClientElement(string id)
        {
            return new XElement(Ns + "ClientBase", new XElement(Ns + "ClientId", id), new XElement(Ns + "Name", clients[id].Name));
        }

        private static string Property(string id, StoredClient client, string property)
        {
            switch (property)
            {
                case "ClientId": return id;
                case "Name": return client.Name;
                case "ClientType": return client.Type;
                default: return null;
            }
        }

        /// <summary>The text of the first element of that name in a serialised request.</summary>
        private static string Field(string requestXml, string name)
        {
            return XDocument.Parse(requestXml).Descendants().Where(e => e.Name.LocalName == name).Select(e => e.Value).FirstOrDefault();
        }

        /// <summary>Every element with a ClientId child is a client, whatever the document around it.</summary>
        private static List<KeyValuePair<string, string>> ReadXml(string xml)
        {
            return XDocument.Parse(xml).Descendants()
                .Select(e => new { Id = e.Elements().FirstOrDefault(c => c.Name.LocalName == "ClientId"), Name = e.Elements().FirstOrDefault(c => c.Name.LocalName == "Name") })
                .Where(c => c.Id != null)
                .Select(c => new KeyValuePair<string, string>(c.Id.Value, c.Name == null ? string.Empty : c.Name.Value)).ToList();
        }

        /// <summary>The first sheet: a header row with ClientId and Name columns, then a client a row.</summary>
        private static List<KeyValuePair<string, string>> ReadExcel(string path)
        {
            using (var book = new XLWorkbook(path))
            {
                var sheet = book.Worksheet(1);
                var header = sheet.Row(1).CellsUsed().ToDictionary(c => c.GetString(), c => c.Address.ColumnNumber);
                return sheet.RowsUsed().Skip(1)
                    .Select(r => new KeyValuePair<string, string>(r.Cell(header["ClientId"]).GetString(), r.Cell(header["Name"]).GetString())).ToList();
            }
        }
    }
}
