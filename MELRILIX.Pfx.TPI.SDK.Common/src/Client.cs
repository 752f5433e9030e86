/*
 * Declares the client shapes the SDK exchanges with the PSI server: the entity-type and export
 * enums, the ClientBase contract and its per-type lists, the add/update and export results, and
 * the request classes for import and export. Every request class implements IImportRequestBase or
 * IExportRequestBase, so one Add, Update or Export entry point can take any of them, and the
 * request's class picks the input form. ClientBase and Expression are partial and get more members
 * in ClientEmail.cs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MELRILIX.Pfx.TPI.SDK.Client.Interfaces;
using MELRILIX.Pfx.TPI.SDK.Interfaces;
using NS = MELRILIX.Pfx.TPI.SDK.Common.Utilities;

namespace MELRILIX.Pfx.TPI.SDK.Client
{
    /// <summary>The client entity types; the PSI server takes their names.</summary>
    public enum ClientType
    {
        /// <summary>
        /// Members number 0 to 7 in order. Since the server reads the names, renaming a member
        /// changes what is sent.
        /// </summary>
        CORP,
        INDIVID,
        FIDUCIARY,
        PARTNER,
        SPROP,
        EMPLOYEEPLAN,
        EXEMPTORG,
        CUSTOM
    }

    /// <summary>What an export takes; sent as its number.</summary>
    public enum ExportType
    {
        /// <summary>
        /// The explicit numbers keep the value sent fixed even if members are reordered.
        /// </summary>
        ClientBasic = 0,
        Clients = 1,
        Core = 2
    }

    /// <summary>
    /// The PSI server's method numbers that have a name; the modes 1 to 5, 7 and 8 are written as numbers by their callers.
    /// </summary>
    public enum ServerMethodType
    {
        /// <summary>
        /// Every value is set explicitly, so a new member must be given an unused number by hand.
        /// </summary>
        AddClientUsingClientManagerInput = 6,
        UpdateClientUsingExcelInput = 7,
        UpdateClientUsingXMLInput = 8,
        UpdateClientUsingDataContract = 9,
        AddClientUsingDataContract = 10,
        AddClients = 11,
        UpdateClients = 12,
        UpdateClientUsingClientManagerInput = 13
    }

    [DataContract(Namespace = NS.Namespace)]
    public partial class ClientBase : IClientBase
    {
        /// <summary>
        /// Only [DataMember] properties go into the contract's XML; a property without the
        /// attribute is left out.
        /// </summary>
        [DataMember]
        public string ClientId { get; set; }

        [DataMember]
        public string Name { get; set; }
    }

    /// <summary>
    /// Each list is a bare List&lt;ClientBase&gt;, so nothing stops it from holding clients of a
    /// type other than the one its name gives.
    /// </summary>
    public class ClientCorpList : List<ClientBase> { }
    public class ClientIndividualList : List<ClientBase> { }
    public class ClientFiduciaryList : List<ClientBase> { }
    public class ClientPartnershipList : List<ClientBase> { }
    public class ClientSoleProprietorshipList : List<ClientBase> { }
    public class ClientEmployeePlanList : List<ClientBase> { }
    public class ClientExemptOrganizationList : List<ClientBase> { }
    public class ClientCustomList : List<ClientBase> { }

    /// <summary>Reply of an add or update: whether every client went in, and the clients that did.</summary>
    [DataContract(Namespace = NS.Namespace)]
    public class SdkResult : ISdkResult
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public List<ClientBase> Result { get; set; }

        [DataMember]
        public bool Success { get; set; }
    }

    /// <summary>
    /// Unlike SdkResult, this class carries no DataContract attributes.
    /// </summary>
    public class SdkExportResult : ISdkExportResult
    {
        public bool Success { get; set; }
        public int Count { get; set; }
        public string OutputFilePath { get; set; }
    }

    public partial class Expression : IExpression
    {
        public string PropertyName { get; set; }
        public string Value { get; set; }
    }

    public class ImportWithTemplateRequest : IImportRequestBase
    {
        public string TemplateFilePath { get; set; }
    }

    public class ImportClientExcelRequest : IImportRequestBase
    {
        public string ExcelFilePath { get; set; }
        public ClientType ClientType { get; set; }
        public string TemplateFilePath { get; set; }
    }

    public class ImportXmlRequest : IImportRequestBase
    {
        /// <summary>The clients, as XML text.</summary>
        public string XmlData { get; set; }
    }

    /// <summary>
    /// Inherits XmlData and adds the client type and template path, the same inputs that
    /// AddClientsWithXML takes.
    /// </summary>
    public class ImportClientXmlRequest : ImportXmlRequest
    {
        public ClientType ClientType { get; set; }
        public string TemplateFilePath { get; set; }
    }

    /// <summary>Base of the integrator's own data contracts that carry clients.</summary>
    [DataContract(Namespace = NS.Namespace)]
    public abstract class ImportClientDataContractRequestBase : IImportRequestBase
    {
    }

    public class ImportClientUsingClientManagerRequest : IImportRequestBase
    {
        public string EmailAddress { get; set; }
    }

    /// <summary>
    /// Its properties match the parameters of the CCW's five-argument ExportClients.
    /// </summary>
    public class ExportClientsRequest : IExportRequestBase
    {
        public ClientType ClientType { get; set; }
        public ExportType ExportType { get; set; }
        public string TemplateFilePath { get; set; }
        public string OutputFilePath { get; set; }
        public bool SilentMode { get; set; }
    }
}
