using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// Products 
    /// </summary>
    [XmlRoot]
    public class Products
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Products()
        {
            // The list is created here so that a document with no Product elements gives an empty
            // list, not null.
            ProductList = new List<Product>();
        }

        /// <summary>
        /// Get or Set Product List
        /// </summary>
        [XmlElement(ElementName = "Product")]
        public List<Product> ProductList { get; set; }
    }

    /// <summary>
    /// Product
    /// </summary>
    public class Product
    {
        /// <summary>
        /// c'tor
        /// </summary>
        public Product()
        {
            // ServiceChecks starts as an empty list, but every other list here stays null when its
            // element is absent. Code that reads those lists must check for null.
            ServiceChecks = new List<ServiceCheck>();
        }

        /// <summary>
        /// Name of product
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Name of Short product
        /// </summary>
        [XmlAttribute]
        public string ShortName { get; set; }

        /// <summary>
        /// Name of GUID
        /// </summary>
        [XmlAttribute]
        public string GUID { get; set; }

        /// <summary>
        /// Name of Resources
        /// </summary>
        [XmlAttribute]
        public string Resources { get; set; }

        /// <summary>
        /// Name of Root Directory
        /// </summary>
        [XmlAttribute]
        public string RootDirectory { get; set; }

        /// <summary>
        /// Name of ELDETEC Directory
        /// </summary>
        [XmlAttribute]
        public string WKDirectory { get; set; }

        /// <summary>
        /// Name of ReadMe
        /// </summary>
        [XmlAttribute]
        public string ReadMe { get; set; }

        /// <summary>
        /// Name of Dashboard
        /// </summary>
        [XmlAttribute]
        public string Dashboard { get; set; }

        /// <summary>
        /// Name of XP Dashboard
        /// </summary>
        [XmlAttribute]
        public string XPDashboard { get; set; }

        /// <summary>
        /// Name of platfrom
        /// </summary>
        [XmlAttribute]
        public string Platform { get; set; }

        /// <summary>
        /// Name of OldGUID
        /// </summary>
        [XmlAttribute]
        public string OldGUID { get; set; }

        /// <summary>
        /// Dependency
        /// </summary>
        [XmlAttribute]
        public string Dependency { get; set; }

        /// <summary>
        /// App Check
        /// </summary>
        public List<AppCheck> AppChecks { get; set; }

        /// <summary>
        /// Service Check
        /// </summary>
        public List<ServiceCheck> ServiceChecks { get; set; }

        /// <summary>
        /// Prerequisite File Group
        /// </summary>
        public List<PrerequisiteFile> PrerequisiteFileGroup { get; set; }

        /// <summary>
        /// Package File Group
        /// </summary>
        public List<PackageFile> PackageFileGroup { get; set; }

        /// <summary>
        /// Install Check
        /// </summary>
        public List<InstallCheck> InstallChecks { get; set; }

        /// <summary>
        /// MSI Check 
        /// </summary>
        public List<MSICheck> MSIChecks { get; set; }       

        /// <summary>
        /// Launch Messages
        /// </summary>
        public List<LaunchMessage> LaunchMessages { get; set; }

        /// <summary>
        /// Launch Checks
        /// </summary>
        public List<LaunchCheck> LaunchChecks { get; set; }

        /// <summary>
        /// Regsitry Check
        /// </summary>
        public List<RegistryCheck> RegistryChecks { get; set; }

        /// <summary>
        /// Finalize
        /// </summary>
        public Finalize Finalize { get; set; }

        /// <summary>
        /// Minimum Requirement Check
        /// </summary>
        public List<MinimumRequirement> MinimumRequirementChecks { get; set; }

        /// <summary>
        /// File In Use Check
        /// </summary>
        public List<FileCheck> FileInUseChecks { get; set; }

        /// <summary>
        /// .NET Framework
        /// </summary>
        [XmlAttribute]
        public string NETFramework { get; set; }
    }

    /// <summary>
    /// UninstallIf
    /// </summary>
    public class UninstallIf
    {
        /// <summary>
        /// Property
        /// </summary>
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }
    }

    /// <summary>
    /// ExecuteIf
    /// </summary>
    public class ExecuteIf
    {
        /// <summary>
        /// Property
        /// </summary>
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }
    }

    /// <summary>
    /// AppCheck
    /// </summary>
    public class AppCheck
    {
        /// <summary>
        /// Executable
        /// </summary>
        [XmlAttribute]
        public string Executable { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
        
        /// <summary>
        /// Check Conditions
        /// </summary>
        public List<CheckIf> CheckConditions { get; set; }
    }

    /// <summary>
    /// ServiceCheck
    /// </summary>
    public class ServiceCheck
    {
        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Is inHoused Common Service
        /// </summary>
        [XmlAttribute]
        public bool IsCommonServiceHosted { get; set; }
    }

    /// <summary>
    /// PrerequisiteFile
    /// </summary>
    public class PrerequisiteFile
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Custom
        /// </summary>
        public string Custom { get; set; }

        /// <summary>
        /// Arguments
        /// </summary>
        public string Arguments { get; set; }

        /// <summary>
        /// installation order
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// Install Conditions List
        /// </summary>
        public List<InstallConditions> InstallConditionsList { get; set; }

        /// <summary>
        /// Location
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// InstallLog
        /// </summary>
        public string InstallLog { get; set; }
    }

    /// <summary>
    /// PackageFile
    /// </summary>
    public class PackageFile
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// GUID
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// Install Order
        /// </summary>
        public string InstallOrder { get; set; }

        /// <summary>
        /// Uninstall Order
        /// </summary>
        public int UninstallOrder { get; set; }

        /// <summary>
        /// Post Install Order
        /// </summary>
        public string PostInstallOrder { get; set; }

        /// <summary>
        /// Location
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// InstallLog
        /// </summary>
        public string InstallLog { get; set; }

        /// <summary>
        /// UninstallLog
        /// </summary>
        public string UninstallLog { get; set; }

        /// <summary>
        ///  RepairLog
        /// </summary>
        public string RepairLog { get; set; }

        /// <summary>
        /// UninstallConditions
        /// </summary>
        public List<UninstallIf> UninstallConditions { get; set; }

        /// <summary>
        /// Install Conditions List
        /// </summary>
        public List<InstallConditions> InstallConditionsList { get; set; }

        /// <summary>
        /// Short Name
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// PreUninstall
        /// </summary>
        public string PreUninstall { get; set; }

        /// <summary>
        /// PostUninstallOnFail
        /// </summary>
        public string PostUninstallOnFail { get; set; }

        /// <summary>
        /// InstallArguments
        /// </summary>
        public string InstallArguments { get; set; }

        /// <summary>
        /// ExitCodeRequired
        /// </summary>
        public string ExitCodeRequired { get; set; }

        /// <summary>
        /// InstallRollbackOrder
        /// </summary>
        public string InstallRollbackOrder { get; set; }

        /// <summary>
        /// PostUninstallOrder
        /// </summary>
        public string PostUninstallOrder { get; set; }

        /// <summary>
        ///  UninstallArguments
        /// </summary>
        public string UninstallArguments { get; set; }
    }

    /// <summary>
    /// Order
    /// </summary>
    public class Order
    {
        /// <summary>
        /// Getn or Set Install 
        /// </summary>
        [XmlAttribute]
        public int Install { get; set; }

        /// <summary>
        /// Getn or Set Uninstall
        /// </summary>
        [XmlAttribute]
        public int Uninstall { get; set; }
    }

    /// <summary>
    /// MSI Check to identify the product in the system
    /// </summary>
    public class MSICheck
    {
        /// <summary>
        /// Getn or Set MSI Check Property
        /// </summary>
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>
        /// Getn or Set MSI Check GUID
        /// </summary>
        [XmlAttribute]
        public string GUID { get; set; }

        /// <summary>
        /// Order
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Check Conditions
        /// </summary>
        public List<CheckIf> CheckConditions { get; set; }
    }

    /// <summary>
    /// Install Condition
    /// </summary>
    public class InstallIf
    {
        /// <summary>
        /// Property
        /// </summary>
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }
    }

    /// <summary>
    /// Install Check Property
    /// </summary>
    public class InstallCheck
    {
        /// <summary>
        /// Property
        /// </summary>
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>
        /// Order
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Install Conditions
        /// </summary>
        public List<CheckIf> CheckConditions { get; set; }
    }

    /// <summary>
    /// Check Conditions
    /// </summary>
    public class CheckIf
    {
        /// <summary>
        /// Property
        /// </summary>
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }
    }

    /// <summary>
    /// Show Message check based on the condigions
    /// </summary>
    public class ShowIf
    {
        /// <summary>
        /// Property
        /// </summary>
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }
    }

    /// <summary>
    /// Check Property
    /// </summary>
    public class Check
    {
        /// <summary>
        /// Property
        /// </summary>
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }

        /// <summary>
        /// Error Message
        /// </summary>
        [XmlAttribute]
        public string Error { get; set; }
    }

    /// <summary>
    /// Launch Message
    /// </summary>
    public class LaunchMessage
    {
        /// <summary>
        /// Property
        /// </summary>
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>
        /// Message Info
        /// </summary>
        public string MessageInfo { get; set; }

        /// <summary>
        /// Option
        /// </summary>
        public string Option { get; set; }

        /// <summary>
        /// Fail On
        /// </summary>
        public string FailOn { get; set; }

        /// <summary>
        /// Icon
        /// </summary>
        public string Icon { get; set; }

        /// <summary>
        /// Show Conditions
        /// </summary>
        public List<ShowIf> ShowConditions { get; set; }

        /// <summary>
        /// Message Order
        /// </summary>
        public int MessageOrder { get; set; }
    }

    /// <summary>
    /// Launch Check
    /// </summary>
    public class LaunchCheck
    {
        /// <summary>
        /// Property
        /// </summary>
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>
        /// Check Conditions
        /// </summary>
        public List<CheckIf> CheckConditions { get; set; }

        /// <summary>
        /// Check Group List
        /// </summary>
        public List<CheckGroup> CheckGroupList { get; set; }
    }

    /// <summary>
    /// Finalize
    /// </summary>
    public class Finalize
    {
        /// <summary>
        /// Copyfile
        /// </summary>
        public List<CopyFile> CopyFileGroup { get; set; }

        /// <summary>
        /// Deletefile
        /// </summary>
        public List<DeleteFile> DeleteFileGroup { get; set; }

        /// <summary>
        /// Execute command
        /// </summary>
        public ExecuteCommandGroup ExecuteCommandGroup { get; set; }
    }

    /// <summary>
    /// Copy File
    /// </summary>
    public class CopyFile
    {
        /// <summary>
        /// Source
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Destination
        /// </summary>
        public string Destination { get; set; }

        /// <summary>
        /// Install Conditions List
        /// </summary>
        public List<InstallConditions> InstallConditionsList { get; set; }

        /// <summary>
        /// Short Name
        /// </summary>
        public string ShortName { get; set; }
    }

    /// <summary>
    /// DeleteFile
    /// </summary>
    public class DeleteFile
    {
        /// <summary>
        /// Location
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Uninstall Conditions
        /// </summary>
        public List<UninstallIf> UninstallConditions { get; set; }
    }

    /// <summary>
    /// ExecuteCommandGroup
    /// </summary>
    public class ExecuteCommandGroup
    {
        /// <summary>
        /// ExecuteCommand
        /// </summary>
        [XmlElement]
        public List<ExecuteCommand> ExecuteCommand { get; set; }
    }

    /// <summary>
    /// ExecuteCommand
    /// </summary>
    public class ExecuteCommand
    {
        /// <summary>
        /// Command Name
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// Aruments
        /// </summary>
        public string Arguments { get; set; }

        /// <summary>
        /// Order
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Conditions
        /// </summary>
        public List<Condition> ConditionsList { get; set; }

        /// <summary>
        /// WaitForCompletion
        /// </summary>
        public string WaitForCompletion { get; set; }
    }

    /// <summary>
    /// Condition
    /// </summary>
    public class Condition
    {
        /// <summary>
        /// ExecuteIf
        /// </summary>
        [XmlElement]
        public List<ExecuteIf> ExecuteIf { get; set; }
    }

    /// <summary>
    /// InstallConditions
    /// </summary>
    public class InstallConditions
    {
        /// <summary>
        /// InstallIf
        /// </summary>
        [XmlElement]
        public List<InstallIf> InstallIf { get; set; }
    }

    /// <summary>
    /// RegistryCheck
    /// </summary>
    public class RegistryCheck
    {
        /// <summary>
        /// Property
        /// </summary>
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>
        /// HKey
        /// </summary>
        public string HKey { get; set; }

        /// <summary>
        /// Subkey
        /// </summary>
        public string Subkey { get; set; }

        /// <summary>
        /// QueryValue
        /// </summary>
        public string QueryValue { get; set; }

        /// <summary>
        /// Order
        /// </summary>
        public string Order { get; set; }

        /// <summary>
        /// Conditions
        /// </summary>
        public List<CheckIf> CheckConditions { get; set; }
    }

    /// <summary>
    /// CheckGroup
    /// </summary>
    public class CheckGroup
    {
        /// <summary>
        /// Check
        /// </summary>
        [XmlElement]
        public List<Check> Check { get; set; }
    }

    /// <summary>
    /// MinimumRequirement
    /// </summary>
    public class MinimumRequirement
    {
        /// <summary>
        /// MessageInfo
        /// </summary>
        public string MessageInfo { get; set; }

        /// <summary>
        /// Order
        /// </summary>
        public string Order { get; set; }

        /// <summary>
        /// CheckGroupList
        /// </summary>
        public List<CheckGroup> CheckGroupList { get; set; }

        /// <summary>
        /// CheckConditions
        /// </summary>
        public List<CheckIf> CheckConditions { get; set; }
    }

    /// <summary>
    /// FileCheck
    /// </summary>
    public class FileCheck
    {
        /// <summary>
        /// File
        /// </summary>
        [XmlAttribute]
        public string File { get; set; }

        /// <summary>
        /// Executable
        /// </summary>
        [XmlAttribute]
        public string Executable { get; set; }

        /// <summary>
        /// Conditions
        /// </summary>
        public List<CheckIf> CheckConditions { get; set; }
    }
}
