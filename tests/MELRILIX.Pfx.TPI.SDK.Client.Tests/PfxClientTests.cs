/*
 * Tests PfxClient's client import and export, starting each test behind sign-in with a fixed
 * session. Input is built as XML documents, as ClosedXML workbooks written to a per-test temporary
 * folder, as data contracts, or as request objects. The firm is then read back through
 * ExportClients to see which clients were stored and under which names. xUnit creates a new class
 * instance for each test, so each test gets its own folder in the constructor, and Dispose deletes
 * that folder with its contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using ClosedXML.Excel;
using MELRILIX.Pfx.TPI.SDK.Client.Interfaces;
using MELRILIX.Pfx.TPI.SDK.Exceptions;
using Xunit;

namespace MELRILIX.Pfx.TPI.SDK.Client.Tests
{
    /// <summary>
    /// Sign-in is refused without the integrator licence-key file (see the Security tests), so these begin
    /// behind it with a session the test sets, as the CCW's SetSessionGuid does.
    /// </summary>
    public class PfxClientTests : IDisposable
    {
        /// <summary>
        /// The same session is passed to every PfxClient and, through SetSessionGuid, to the CCW
        /// client.
        /// </summary>
        const string Session = "5d7f3a2e-9c41-4b8e-a6d0-1f2e3c4b5a69";
        /// <summary>
        /// A fresh GUID per instance keeps tests and repeated runs from writing into each other's
        /// files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "PfxClientTests", Guid.NewGuid().ToString());

        public PfxClientTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A request type defined by the test itself. It shows that Add takes any
        /// ImportClientDataContractRequestBase subclass with a Clients list, not only the SDK's own
        /// list types.
        /// </summary>
        [DataContract(Namespace = "http://www.melrilix.com/pfx.net/psi/")]
        public class FirmClients : ImportClientDataContractRequestBase
        {
            [DataMember]
            public List<ClientBase> Clients { get; set; }
        }

        /// <summary>
        /// Implements the request interface without being a known request type. The last test but
        /// one expects Add to return null for it.
        /// </summary>
        public class ForeignRequest : IImportRequestBase { }

        static XmlDocument Xml(string clients)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Clients>" + clients + "</Clients>");
            return doc;
        }

        static string Client(string id, string name)
        {
            return "<Client><ClientId>" + id + "</ClientId><Name>" + name + "</Name></Client>";
        }

        /// <summary>
        /// Arguments alternate id and name. Pair i goes to row i/2 + 2 below the header, with the
        /// id in column 2 and the name in column 1. For example, Workbook("C1", "Acme plc", "C9",
        /// "Nobody") fills rows 2 and 3.
        /// </summary>
        string Workbook(params string[] idsAndNames)
        {
            string path = Path.Combine(folder, Guid.NewGuid() + ".xlsx");
            using (var book = new XLWorkbook())
            {
                var sheet = book.Worksheets.Add("Clients");
                sheet.Cell(1, 1).Value = "Name";
                sheet.Cell(1, 2).Value = "ClientId";
                for (int i = 0; i < idsAndNames.Length; i += 2)
                {
                    sheet.Cell(i / 2 + 2, 2).Value = idsAndNames[i];
                    sheet.Cell(i / 2 + 2, 1).Value = idsAndNames[i + 1];
                }
                book.SaveAs(path);
            }
            return path;
        }

        /// <summary>
        /// With no property every client is exported; otherwise a single equality filter is
        /// applied. Results are flattened to "id=name" strings so order and content compare in one
        /// assertion.
        /// </summary>
        static string[] Exported(PfxClient client, string property = null, string value = null)
        {
            var filter = property == null ? new List<Expression>() : new List<Expression> { new Expression { PropertyName = property, Value = value } };
            return client.ExportClients(ExportType.ClientBasic, filter).Select(c => c.ClientId + "=" + c.Name).ToArray();
        }

        [Fact]
        public void AddsClientsFromXmlExcelAndDataContractsOnlyOnce()
        {
            var client = new PfxClient(Session);
            var added = (SdkResult)client.AddClients(Xml(Client("C1", "Acme") + Client("C2", "Birch")), ClientType.CORP, null, true);
            Assert.True(added.Success);
            Assert.Equal(new[] { "C1", "C2" }, added.Result.Select(c => c.ClientId));

            Assert.True(client.AddClients(Workbook("I1", "Ann Lee"), ClientType.INDIVID, null, true).Success);
            Assert.True(client.AddClients(new ClientFiduciaryList { new ClientBase { ClientId = "F1", Name = "Lee Trust" } }).Success);
            Assert.True(client.Add(new FirmClients { Clients = new List<ClientBase> { new ClientBase { ClientId = "D1", Name = "Dale" } } }).Success);
            Assert.True(client.Add(new ImportClientXmlRequest { XmlData = Xml(Client("X1", "Xeno")).OuterXml, ClientType = ClientType.CUSTOM }).Success);

            // C1 is already present, so the batch reports failure. Yet the export below shows that
            // C3 was still added and that C1 kept its first name.
            var again = client.AddClients(Xml(Client("C1", "Acme again") + Client("C3", "Cedar")), ClientType.CORP, null, true);
            Assert.False(again.Success);
            // The expected order is the order in which clients were added, across all five input
            // forms.
            Assert.Equal(new[] { "C1=Acme", "C2=Birch", "I1=Ann Lee", "F1=Lee Trust", "D1=Dale", "X1=Xeno", "C3=Cedar" }, Exported(client));
        }

        [Fact]
        public void UpdatesOnlyClientsTheFirmHas()
        {
            var client = new PfxClient(Session);
            client.AddClients(Xml(Client("C1", "Acme")), ClientType.CORP, null, true);

            Assert.True(client.UpdateClients(Xml(Client("C1", "Acme Ltd")), ClientType.CORP, null, true).Success);
            // C9 is unknown to the firm, so the batch fails even though C1 exists.
            Assert.False(client.UpdateClients(Workbook("C1", "Acme plc", "C9", "Nobody"), ClientType.CORP, null, true).Success);
            Assert.True(client.Update(new ImportClientXmlRequest { XmlData = Xml(Client("C1", "Acme Group")).OuterXml, ClientType = ClientType.CORP }).Success);
            Assert.Equal(new[] { "C1=Acme Group" }, Exported(client));
        }

        [Fact]
        public void TemplatesRecordTheSourceForAddAndUpdate()
        {
            var client = new PfxClient(Session);
            string template = Path.Combine(folder, "clients.cxjz");
            // The template records the Excel source and the partner client type, so the later
            // calls pass only the template path.
            client.CreateTemplate(new ImportClientExcelRequest { ExcelFilePath = Workbook("P1", "Pine"), ClientType = ClientType.PARTNER, TemplateFilePath = template });

            Assert.True(client.Add(new ImportWithTemplateRequest { TemplateFilePath = template }).Success);
            // P1 was just added from the template, so adding again fails while an update from the
            // same template succeeds.
            Assert.False(client.AddClients(template).Success);
            Assert.True(client.UpdateClients(template).Success);

            string xmlTemplate = Path.Combine(folder, "xml.cxjz");
            // A second template, this time with an XML source. Its new name for P1 is what the
            // filtered export must show.
            client.CreateTemplate(Xml(Client("P1", "Pine and Co")), ClientType.PARTNER, xmlTemplate);
            Assert.True(client.Update(new ImportWithTemplateRequest { TemplateFilePath = xmlTemplate }).Success);
            Assert.Equal(new[] { "P1=Pine and Co" }, Exported(client, "ClientType", "PARTNER"));
        }

        [Fact]
        public void AddsAndUpdatesThroughClientManager()
        {
            var client = new PfxClient(Session);
            client.AddClientUsingClientManager("ann@example.com");
            // AddClientUsingClientManager has already added this client, so a second add fails
            // while the update below succeeds.
            Assert.False(client.Add(new ImportClientUsingClientManagerRequest { EmailAddress = "ann@example.com" }).Success);
            var updated = client.Update(new ImportClientUsingClientManagerRequest { EmailAddress = "ann@example.com" });
            Assert.NotNull(updated);
            Assert.True(updated.Success);
        }

        [Fact]
        public void ExportsByFilterAndToAFile()
        {
            var client = new PfxClient(Session);
            client.AddClients(Xml(Client("C1", "Acme") + Client("C2", "Birch")), ClientType.CORP, null, true);
            client.AddClients(Xml(Client("I1", "Ann")), ClientType.INDIVID, null, true);
            Assert.Equal(new[] { "C2=Birch" }, Exported(client, "Name", "Birch"));

            string output = Path.Combine(folder, "corp.xlsx");
            // Read through ISdkExportResult for its count, which is the two CORP clients.
            var result = (ISdkExportResult)client.Export(new ExportClientsRequest { ClientType = ClientType.CORP, OutputFilePath = output, SilentMode = true });
            Assert.Equal(2, result.Count);
            // Row 1 is the header, so row 3 holds the second client. The exported sheet has Name
            // in column 2, unlike the layout of Workbook.
            using (var book = new XLWorkbook(output))
                Assert.Equal("Birch", book.Worksheet(1).Cell(3, 2).GetString());
        }

        [Fact]
        public void RequestsThatCannotBeSentGiveTheSdkErrorOrNothing()
        {
            var client = new PfxClient(Session);
            // An XML request with no XmlData fails with the add error code and wraps the SDK's
            // InvalidDataException. That type is written in full because System.IO has one of the
            // same name.
            var missing = Assert.Throws<PSISDKException>(() => client.Add(new ImportClientXmlRequest { ClientType = ClientType.CORP }));
            Assert.Equal(PSISDKExceptionConstants.ClientImport_AddClients_Failed, missing.ErrorCode);
            Assert.IsType<MELRILIX.Pfx.TPI.SDK.Client.Exception.InvalidDataException>(missing.InnerException);
            Assert.Equal(PSISDKExceptionConstants.ClientImport_UpdateClients_Failed,
                Assert.Throws<PSISDKException>(() => client.UpdateClients((XmlDocument)null, ClientType.CORP, null, true)).ErrorCode);
            Assert.Equal(PSISDKExceptionConstants.ClientImport_AddClients_Failed,
                Assert.Throws<PSISDKException>(() => client.AddClients(Path.Combine(folder, "none.xlsx"), ClientType.CORP, null, true)).ErrorCode);
            // An unknown request type and an empty client list both give null rather than an
            // exception.
            Assert.Null(client.Add(new ForeignRequest()));
            Assert.Null(client.AddClients(new List<ClientBase>()));
        }

        [Fact]
        public void TheCcwReadsXmlFilesAndGivesInterfaceArrays()
        {
            // The CCW client takes its session through SetSessionGuid instead of its constructor,
            // and reads XML from a file path instead of an XmlDocument.
            var client = new CCW.PfxClient();
            client.SetSessionGuid(Session);
            string file = Path.Combine(folder, "clients.xml");
            Xml(Client("C1", "Acme") + Client("C2", "Birch")).Save(file);
            Assert.True(client.AddClientsWithXML(file, ClientType.CORP, null, true).Success);
            var found = client.ExportClients(ExportType.ClientBasic, new IExpression[] { new Expression { PropertyName = "ClientId", Value = "C2" } });
            Assert.Equal("Birch", found.Single().Name);
        }
    }
}
