/*
 * Holds shared string constants and a few process-wide settings for deployment and install/update
 * code: folder and file names, XML node and attribute names, configuration keys and their values,
 * command names, and product GUIDs. NGFields gathers names for release folders and annotations,
 * and IUManagerFields gathers install/update manager names. IUManagerFields also has three paths
 * computed once at type initialization and three settable static properties. SAASProductGuid and
 * OPProductGuid group GUID strings by platform, and several of those GUIDs repeat values found in
 * IUManagerFields. The settable properties are global state shared by every caller in the process
 * and stay null until something assigns them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.ServiceModel;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// List of constants which contain NG related data values.
    /// </summary>
    public class NGFields
    {
        /// <summary>
        /// The folder constants are bare segment names with no path separator, so a caller must
        /// supply the root and join them, for example with Path.Combine.
        /// </summary>
        public const string ManifestFolder = "Manifest";
        public const string SnapShotFolder = "SnapShot";
        public const string SetupFolder = "Setup";
        public const string MediaFolder = "Media";
        public const string PatchFolder = "Patch";
        public const string ReleaseManifestFileName = "ReleaseManifest.xml";

        public const string IUIntegrationFolder = "IUIntegration";

        /// <summary>
        /// Author value to fall back on when a release annotation has no author of its own.
        /// </summary>
        public const string DefaultReleaseAnnotationAuthor = "BUILD SCRIPT";

        #region Release Annotations Fields
        /// <summary>
        /// Element names for the annotations XML file: a ReleaseAnnotations root containing
        /// Annotation children.
        /// </summary>
        public const string ReleaseAnnotationsNode = "ReleaseAnnotations";
        public const string AnnotationNode = "Annotation";
        public const string ReleaseAnnotationsFileName = "ReleaseAnnotations.xml";
        /// <summary>
        /// The attribute names are matched as exact strings, so a change here must match the files
        /// already written.
        /// </summary>
        public const string AnnotationDateTimeAttribute = "DateTime";
        public const string AnnotationAuthorAttribute = "Author";
        public const string AnnotationMessageAttribute = "Message";
        #endregion
        /// <summary>
        /// Only the argument name is defined here; how it is parsed is left to the caller.
        /// </summary>
        public const string RemoveSystemNetNodeArgument = "RemoveSystemNetNode";

        public const string OPWelcomePackageSetupFileName = "OPWelcomePackage.exe";

        /// <summary>
        /// Single-character literals for building quoted or delimited strings; Delimiter is a
        /// semicolon, not a comma.
        /// </summary>
        public const string SingleQuote = "'";
        public const string DoubleQuote = "\"";
        public const string Delimiter = ";";
        public const string BlankSpace = " ";
        /// <summary>
        /// Policy names include internal spaces and capitals, so an exact comparison must reproduce
        /// them character for character.
        /// </summary>
        public const string DataAccessPolicyName = "Data Access Policy";
        public const string BusinessPolicyName = "Business Policy";
        public const string ServicePolicyName = "Service Policy";

        public const string MediaDownloadPackageFileName = "MediaDownloadInfo.xml";
        
        public const string AddInPackageFolder = "Package";

    }
    public class IUManagerFields
    {
        /// <summary>
        /// Resolved once, when the class is first touched, and fixed for the life of the process.
        /// </summary>
        public static readonly string COMMONAPPLICATIONDATA = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        /// <summary>
        /// Static initializers run in textual order, so this must stay below COMMONAPPLICATIONDATA.
        /// Moved above it, the root would still be null, and Path.Combine would throw
        /// ArgumentNullException during type initialization. The verbatim string keeps the
        /// backslash as a literal separator.
        /// </summary>
        public static readonly string InstallSOURCECACHEDIRECTORY = Path.Combine(COMMONAPPLICATIONDATA, @"ELDETEC\InstallSourceInfo");
        /// <summary>
        /// Builds on the line above, giving the common data root, then the two fixed subfolders,
        /// then InstallSourceInfo.xml.
        /// </summary>
        public static readonly string INSTALLSOURCEINFOXML = Path.Combine(InstallSOURCECACHEDIRECTORY, "InstallSourceInfo.xml");
        public const string IUMessageBoxTitle = "ProSystem fx Install and Update Manager (SaaS)";
        /// <summary>
        /// Gets or sets the Application title.
        /// </summary>
        public static string IUM_ApplicationTitle
        {
            // Auto-property with no validation. Because it is static, one assignment is seen by
            // every caller in the process.
            get;
            set;
        }

        /// <summary>
        /// Gets / sets the IU client Type.(OPClient/SAASClient)
        /// </summary>
        public static string IUClientTypeString
        {
            // Static and shared like the title above; nothing here restricts which strings may be
            // assigned.
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the Install Cache path - Client.
        /// </summary>
        public static string InstallCacheFolder
        {
            // Null until assigned, so code that combines it into a path needs a prior assignment.
            get;
            set;
        }

        public const string ClientSetupFolder = "IUManagerClientSetup";
        public const string ClientSetupDownloadFolder = "IUClientDownloadSetup";
        public const string ServerSetupDownloadFolder = "IUServerDownloadSetup";
        public const string ServerSetupFolder = "IUManagerServerSetup";
        public const string PrerequisiteFolder = "Prerequisite";
        public const string HotFixesFolder = "HotFixes";
        /// <summary>
        /// The version file names pair with their setup folders: client with client, server with
        /// server.
        /// </summary>
        public const string ClientSetupVersionFileName = "ClientSetupVersion.xml";
        public const string ServerSetupVersionFileName = "ServerSetupVersion.xml";
        public const string ClientSetupFileName = "ClientSetup.exe";
        public const string ServerSetupFileName = "ClientSetup.exe";
        public const string VariableListFolder = "VariableListXml";
        public const string VariableListXmlFileName = "VariablesList.xml";

        /// <summary>
        /// Same value as SAASProductGuid.IUClient.
        /// </summary>
        public const string SaaSProductGuid = "940D9CB1-5EEC-4D0C-B472-98BEAD67AB34";
        /// <summary>
        /// Same value as OPProductGuid.IUClient, and OPServerProductGuid below equals
        /// OPProductGuid.IUServer.
        /// </summary>
        public const string OPClientProductGuid = "E0BF9989-9060-48CB-815E-77729BE09F7F";
        public const string OPServerProductGuid = "BBF3650E-D3A8-4376-A6AF-BCCD73ADCA5E";
        public const string OPIUServerProductGuid = "F20877D3-4157-4EC8-B879-DB1093656D86";
        /// <summary>
        /// The two document GUIDs equal OPProductGuid.DocumentServer and
        /// OPProductGuid.DocumentClient.
        /// </summary>
        public const string DocumentServerProductGuid = "5C898BD6-5AC9-4FF3-B7FD-8CE14779B03E";
        public const string DocumentClientProductGuid = "E9833428-7C35-4C28-838F-1B6525AF5D69";
        public const string SaaSIUServerProductGuid = "39A47ADD-160D-4AA0-8625-82B35635093E";
        /// <summary>
        /// Written in lower case, unlike the others, so whether it matches an upper-case GUID
        /// depends on the comparer used.
        /// </summary>
        public const string DLMProductGuid = "76d5b7c6-c094-440d-b233-a951b784ecb2";
        /// <summary>
        /// PlatformKey is a configuration key whose expected values are the two constants that
        /// follow.
        /// </summary>
        public const string PlatformKey = "Platform";
        public const string OPPlatformValue = "OP";
        public const string SaaSPlatformValue = "SAAS";
        /// <summary>
        /// The key's spelling is part of the stored data, and the five values below belong to it.
        /// </summary>
        public const string IUInstallTypeKey = "IUInsatllType";
        public const string RepositoryCloudUrlKey = "RepositoryCloudUrl";
        public const string IUInsatllType_OPClientValue = "OpClient";
        public const string IUInsatllType_OPServerValue = "OpServer";
        public const string IUInsatllType_OPRemoteServerValue = "OpRemoteServer";
        public const string IUInsatllType_SaaSClientValue = "SAASClient";
        public const string IUInsatllType_DLMClientValue = "DLMDownLoadClient";
        /// <summary>
        /// These two are key names, not values; the protocol and address are read from wherever the
        /// keys are stored.
        /// </summary>
        public const string IUClientDownloadProtocol = "IUClientDownloadProtocol";
        public const string IUClientDownloadIP = "IUClientDownloadIP";
        /// <summary>
        /// Starts with "/", so it can follow a protocol and host directly with no separator added
        /// between them.
        /// </summary>
        public const string IUClientDownloadExtension = "/IUGatewayManager/ClientDownload.aspx";
        public const string IUDSPDownloadExtension = "/IUGatewayManager/DSPPackageDownload.aspx";
        /// <summary>
        /// Key for a build number; the constant holds only the key, never the number.
        /// </summary>
        public const string CommonDBBuildNumberKey = "COMMONDBBUILDNUMBER";
        public const string UserPreferenceSettingsFileName = "UserPreferenceSettings.xml";
        public const string DLMUserPreferenceSettingsFileName = "DLMUserPreferenceSettings.xml";
        /// <summary>
        /// A single space, the same value as NGFields.BlankSpace.
        /// </summary>
        public const string VOID_SPACE = " ";
        public const string HOTFIXINFOXMLFILENAME = "HotfixInfo.xml";

        public const string DSPServerSetupVersionFileName = "DSPServerSetupVersion.xml";
        public const string DSPSetupFileName = "DSPSetup.exe";
        public const string DSPDownloadFolder = "DocumentDSP";
        public const string DocumentDSPProductGuid = "6A5B13A0-13E8-4581-B460-7509AB5D6623";
        public const string OPDocumentDSPProductGuid = "EF7086F7-E757-409D-8395-63B4DDA6EFD2";
        /// <summary>
        /// The POD name wrapped in braces, the form a placeholder takes inside text that will be
        /// substituted.
        /// </summary>
        public const string PODTOKEN = "{Env_ID}";
        public const string POD = "Env_ID";
        public const string ChangePod = "ChangePod"; 
        public const string PRODUCTNAME = "ProductName";

        #region "SETUP MANAGER TAGS AND ATTRIBUTES"
        /// <summary>
        /// XML names for a product list: ProductMetaDataList holds ProductMetaData entries that
        /// carry a GUID and a version.
        /// </summary>
        public const string PRODUCTMETADATALIST = "ProductMetaDataList";
        public const string PRODUCTMETADATA = "ProductMetaData";
        public const string PRODUCTGUID = "ProductGuid";
        public const string PRODUCTVERSION = "ProductVersion";
        #endregion "SETUP MANAGER TAGS AND ATTRIBUTES"

        #region "LOAD COMMANDS"
        /// <summary>
        /// Install and uninstall hooks are named as pre and post pairs, plus a product-level pair
        /// for each direction.
        /// </summary>
        public const string PREINSTALL_COMMAND = "PREINSTALL";
        public const string PREUNINSTALL_COMMAND = "PREUNINSTALL";
        public const string POSTINSTALL_COMMAND = "POSTINSTALL";
        public const string POSTUNINSTALL_COMMAND = "POSTUNINSTALL";
        public const string PRODUCT_LEVEL_INSTALL_COMMAND = "PRODUCTLEVELINSTALL";
        public const string PRODUCT_LEVEL_UNINSTALL_COMMAND = "PRODUCTLEVELUNINSTALL";
        #endregion "LOAD COMMANDS"

        #region "ROLLBACK COMMANDS"
        public const string PREINSTALL_ROLLBACK_COMMAND = "PREINSTALLROLLBACK";
        /// <summary>
        /// Mixed case, unlike the upper-case command names around it, so a case-sensitive match
        /// must use this exact casing.
        /// </summary>
        public const string POSTUNINSTALL_ROLLBACK_COMMAND = "PostUninstallRollback";
        public const string PRODUCTLEVEL_ROLLBACK_COMMAND = "PRODUCTLEVELROLLBACK";
        #endregion "ROLLBACK COMMANDS"

        #region "PRODUCT LEVEL COMMAND TAGS"
        /// <summary>
        /// Tag names for a product-level command: the program to run and its argument string.
        /// </summary>
        public const string EXECUTABLE = "Executable";
        public const string ARGUMENTS = "Arguments";
        #endregion "PRODUCT LEVEL COMMAND TAGS"

    }
    /// <summary>
    /// GUIDs for the SaaS platform; IUClient here equals IUManagerFields.SaaSProductGuid.
    /// </summary>
    public class SAASProductGuid
    {
        public const string Common = "E9D7C2E6-0D1A-41A6-A0AE-682ACC721690";
        public const string ReportEngine = "AF1E4761-08AC-4BF2-A990-95329DEA2688";
        public const string StatusTracker = "08370789-51E5-4D38-8AAE-3C65F4D5D8F3";
        public const string DataMigration = "F3A69DE6-EA1D-4073-8EDB-099866297825";
        public const string Tax = "478AC9A2-E34D-417A-8026-08AA80646A4B";
        public const string Document = "50573FEC-FDCA-4B22-8B0B-790FB527664A";
        public const string Practice = "B651D34D-9E02-42FB-89EC-BE76AA4A5431";
        public const string Workstream = "406421A4-9FE1-4865-ABD7-F3C4B4288530";
        public const string IntegrationSDK10 = "5B72079F-C029-469C-B29F-685BB3223B68";
        public const string OpenIntegrationKit14 = "32F51338-934E-4A96-806D-C0F6CDDB6FC9";
        public const string OpenIntegrationKit15 = "D3B5B287-94F1-43BC-8D82-AFB477387C33";
        public const string OpenIntegrationKit23 = "05BD0040-799A-4B3B-88E4-4014839F3DBB";
        public const string ADSComponent = "453C4E22-A191-40F0-A533-75D87F6BEC1B";
        public const string IUClient = "940D9CB1-5EEC-4D0C-B472-98BEAD67AB34";
        public const string MELRILIXPortal = "4B85B365-3689-482B-97EC-8EF7E1819E59";
        public const string ProSystemfxPortal = "514825ED-3EEE-46D6-8E9A-877566912FD3";
        public const string MELRILIXPortalClientAreas = "6AE80D0E-A8A9-4BD8-9D6D-BDE46C9E25A8";
        public const string MELRILIXPortalPremiere = "8DB19258-3844-4C1B-990A-9412D01B0536";
        public const string MELRILIXPortalStorage = "4A36D49C-BFA4-416F-8EFF-557A2819E97C";
    }
    /// <summary>
    /// GUIDs for the OP platform, split into server and client entries; several equal constants in
    /// IUManagerFields.
    /// </summary>
    public class OPProductGuid
    {
        public const string CommonServer = "41C35377-2E6C-4B5A-88FA-F1A32EEB7439";
        public const string DocumentServer = "5C898BD6-5AC9-4FF3-B7FD-8CE14779B03E";
        public const string ReportManagerServer = "334F118D-9FE0-4FA5-8ACA-02666ADFACDB";
        public const string CommonClient = "3945D7A2-5205-4CF8-AB43-2EB72F5980C3";
        public const string ReportEngineClient = "001033C2-27FB-4B05-B83E-41FB2D9BC0F8";
        public const string StatusTrackerClient = "8F326CF5-DDE4-419F-8B21-16B543C9CCCB";
        public const string DataMigrationClient = "BAAFCE30-E655-489C-AB2D-00F8EDBC366A";
        public const string DocumentClient = "E9833428-7C35-4C28-838F-1B6525AF5D69";
        public const string WorkstreamClient = "A2139941-2AA4-4A02-9FBC-6186CC553C07";
        public const string IUClient = "E0BF9989-9060-48CB-815E-77729BE09F7F";
        public const string IUServer = "BBF3650E-D3A8-4376-A6AF-BCCD73ADCA5E";
    }
}
