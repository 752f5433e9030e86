/*
 * Declares the interfaces that COM and .NET callers see. IFirmLookup gives every lookup entry a
 * read-only Id and Name, and one empty sub-interface per lookup kind gives each firm CCW method
 * its own return type. The request and result interfaces are markers or narrow views that let the
 * client CCW take any request class through Add, Update, CreateTemplate and Export. The two CCW
 * interfaces carry fixed interface GUIDs and take the session once, through SetSessionGuid, rather
 * than with every call.
 */
using System;
using System.Runtime.InteropServices;
using MELRILIX.Pfx.TPI.SDK.Client;

namespace MELRILIX.Pfx.TPI.SDK.Interfaces
{
    /// <summary>
    /// An entry of a firm lookup list, as COM callers see it.
    /// </summary>
    [ComVisible(true)]
    public interface IFirmLookup
    {
        /// <summary>
        /// These are getters only: whatever sets Id and Name, callers working through this
        /// interface can only read them.
        /// </summary>
        string Id { get; }
        string Name { get; }
    }

    [ComVisible(true)]
    public interface IClientBase
    {
        /// <summary>
        /// ClientId and Name are the only client members COM callers see; the Guid and sort names
        /// of ClientBase are not part of this view.
        /// </summary>
        string ClientId { get; }
        string Name { get; }
    }

    /// <summary>
    /// These interfaces add no members; their only effect is to give each lookup kind a distinct
    /// type.
    /// </summary>
    public interface IFirmEmailType : IFirmLookup { }
    public interface IFirmAddressType : IFirmLookup { }
    public interface IFirmPhoneType : IFirmLookup { }
    public interface IFirmInstantMessengerType : IFirmLookup { }
    public interface IFirmInstantMessengerProvider : IFirmLookup { }
    public interface IFirmClientStaffAssignment : IFirmLookup { }
    public interface IFirmOffice : IFirmLookup { }
    public interface IBusinessUnit : IFirmLookup { }
    public interface ICountry : IFirmLookup { }
    public interface IStateProvince : IFirmLookup { }
    public interface IHonorific : IFirmLookup { }
    public interface ISuffix : IFirmLookup { }
    public interface IFirmEmployeePlanSubEntityType : IFirmLookup { }
    public interface IClientStatus : IFirmLookup { }
    public interface IClientClass : IFirmLookup { }
    public interface IFirmLineOfBusiness : IFirmLookup { }
    public interface IFirmPrimaryServiceType : IFirmLookup { }
    public interface ICorporationType : IFirmLookup { }
    public interface IPartnershipType : IFirmLookup { }
    public interface IFiduciaryType : IFirmLookup { }
    public interface IExemptOrganizationType : IFirmLookup { }
    public interface IBusinessCode : IFirmLookup { }
}

namespace MELRILIX.Pfx.TPI.SDK.Staff.Interfaces
{
    using MELRILIX.Pfx.TPI.SDK.Interfaces;

    /// <summary>
    /// The staff lookups follow the same pattern in their own namespace.
    /// </summary>
    public interface IStaffStatus : IFirmLookup { }
    public interface IFirmDepartment : IFirmLookup { }
    public interface IFirmPosition : IFirmLookup { }
    public interface ISalaryType : IFirmLookup { }
    public interface IHireType : IFirmLookup { }
    public interface ITeam : IFirmLookup { }
    public interface ISecurityGroupBasic : IFirmLookup { }
}

namespace MELRILIX.Pfx.TPI.SDK.Client.Interfaces
{
    using MELRILIX.Pfx.TPI.SDK.Interfaces;

    public interface IFirmCustomClientType : IFirmLookup { }
    public interface IFirmCustomClientSubType : IFirmLookup { }

    /// <summary>A request that Add, Update and CreateTemplate take.</summary>
    public interface IImportRequestBase { }

    /// <summary>A request that Export takes.</summary>
    public interface IExportRequestBase { }

    /// <summary>
    /// Export returns this empty interface; ISdkExportResult is the shown interface with members
    /// that a caller can cast to.
    /// </summary>
    public interface IExportResultBase { }

    /// <summary>
    /// Success and Message are read-only here even though SdkResult can set them, and SdkResult's
    /// Result list is not part of this view.
    /// </summary>
    public interface ISdkResult
    {
        bool Success { get; }
        string Message { get; }
    }

    public interface ISdkExportResult : IExportResultBase
    {
        bool Success { get; }
        int Count { get; }
        string OutputFilePath { get; }
    }

    /// <summary>A filter condition of an export: the client property and the value it must have.</summary>
    public interface IExpression
    {
        /// <summary>
        /// Unlike the other views, these properties have setters, so a caller can build filter
        /// conditions through the interface.
        /// </summary>
        string PropertyName { get; set; }
        string Value { get; set; }
    }
}

namespace MELRILIX.Pfx.TPI.SDK.Client.Interfaces.CCW
{
    using MELRILIX.Pfx.TPI.SDK.Interfaces;

    /// <summary>The COM interface of the client-management CCW.</summary>
    [ComVisible(true)]
    [Guid("3F7C5E0B-52D6-4C8B-9A0E-1B6F2D7A9C41")]
    public interface IPfxClient
    {
        /// <summary>
        /// No other method takes a session argument, so the session comes only from this call. The
        /// interface GUID fixes its COM identity, and changing the GUID or the order of the methods
        /// breaks COM clients built against it.
        /// </summary>
        void SetSessionGuid(string pfxSessionGuid);
        /// <summary>
        /// Add, Update and CreateTemplate take the marker interface, so any request class in
        /// Client.cs fits; the overloads below take the same inputs as plain arguments.
        /// </summary>
        ISdkResult Add(IImportRequestBase request);
        void AddClientUsingClientManager(string emailAddress);
        ISdkResult AddClients(string templateFilePath);
        /// <summary>
        /// COM has no overloads, so type library export gives this second AddClients a decorated
        /// name for COM callers.
        /// </summary>
        ISdkResult AddClients(string excelFilePath, ClientType clientType, string templateFilePath, bool silentMode);
        ISdkResult AddClientsWithXML(string xmlClientList, ClientType clientType, string templateFilePath, bool silentMode);
        void CreateTemplate(IImportRequestBase request);
        void CreateTemplate(string excelFilePath, ClientType clientType, string templateFilePath);
        void CreateTemplateWithXml(string xmlClientList, ClientType clientType, string templateFilePath);
        IExportResultBase Export(IExportRequestBase request);
        /// <summary>
        /// This overload returns the matching clients as IClientBase entries, while the other
        /// overload names an output file and returns an ISdkExportResult.
        /// </summary>
        IClientBase[] ExportClients(ExportType exportType, IExpression[] filterCriteria);
        ISdkExportResult ExportClients(ClientType clientType, ExportType exportType, string templateFilePath, string outputFilePath, bool silentMode);
        ISdkResult Update(IImportRequestBase request);
        ISdkResult UpdateClients(string templateFilePath);
        ISdkResult UpdateClients(string excelFilePath, ClientType clientType, string templateFilePath, bool silentMode);
        ISdkResult UpdateClientsWithXml(string xmlClientList, ClientType clientType, string templateFilePath, bool silentMode);
    }
}

namespace MELRILIX.Pfx.TPI.SDK.Common
{
    /// <summary>
    /// Client import and export (the SDK's PfxClient). It stands here, not beside the CCW's IPfxClient, since the
    /// CCW imports both the CCW and the plain interface namespaces.
    /// </summary>
    public interface IPfxClient { }
}

namespace MELRILIX.Pfx.TPI.SDK.Client.Interfaces.Common
{
    /// <summary>The firm lookup lists (the SDK's PfxFirm).</summary>
    public interface IPfxFirm { }
}

namespace MELRILIX.Pfx.TPI.SDK.Client.Interfaces.Common.CCW
{
    using MELRILIX.Pfx.TPI.SDK.Interfaces;
    using MELRILIX.Pfx.TPI.SDK.Staff.Interfaces;

    /// <summary>The COM interface of the firm CCW.</summary>
    [ComVisible(true)]
    [Guid("6B1D2E4A-8C3F-4E7B-A5D9-0C2E4F6A8B13")]
    public interface IPfxFirm
    {
        void SetSessionGuid(string pfxSessionGuid);
        IFirmClientStaffAssignment[] GetClientStaffAssignmentTypes();
        IFirmAddressType[] GetFirmAddressTypes();
        IFirmEmailType[] GetFirmEmailTypes();
        IFirmInstantMessengerType[] GetFirmInstantMessengerTypes();
        IFirmPhoneType[] GetFirmPhoneTypes();
        IFirmInstantMessengerProvider[] GetAllFirmInstantMessengerProviders();
        IFirmOffice[] GetAllOffices();
        /// <summary>
        /// Business units take an office Guid and custom client sub types take a custom client
        /// name; every other lookup here takes no argument.
        /// </summary>
        IBusinessUnit[] GetBusinessUnits(Guid officeGuid);
        ICountry[] GetAllCountries();
        IStateProvince[] GetAllStateProvinces();
        IFirmEmployeePlanSubEntityType[] GetEmployeePlanSubEntityTypes();
        IClientStatus[] GetAllClientStatus();
        IClientClass[] GetAllClientClasses();
        IFirmLineOfBusiness[] GetAllFirmLineOfBusiness();
        IFirmPrimaryServiceType[] GetFirmPrimaryServiceTypes();
        ICorporationType[] GetAllCorporationTypes();
        IPartnershipType[] GetAllPartnershipTypes();
        IFiduciaryType[] GetAllFiduciaryTypes();
        IExemptOrganizationType[] GetAllOrganizationTypes();
        IBusinessCode[] GetAllBusinessCodes();
        /// <summary>
        /// From this namespace, Client.Interfaces resolves to
        /// MELRILIX.Pfx.TPI.SDK.Client.Interfaces, where the custom client interfaces live.
        /// </summary>
        Client.Interfaces.IFirmCustomClientType[] GetAllFirmCustomClientTypes();
        Client.Interfaces.IFirmCustomClientSubType[] GetFirmCustomClientSubType(string customClientName);
        /// <summary>
        /// The staff lookups come through the same firm interface.
        /// </summary>
        IStaffStatus[] GetAllStaffStatus();
        IFirmDepartment[] GetAllFirmDepartments();
        IFirmPosition[] GetAllFirmPositions();
        ISalaryType[] GetAllSalaryTypes();
        IHireType[] GetAllHireTypes();
        ITeam[] GetAllTeams();
        ISecurityGroupBasic[] GetSecurityGroups();
        IHonorific[] GetAllHonorifics();
        ISuffix[] GetAllSuffix();
    }
}
