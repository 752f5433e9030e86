using System.Linq;

namespace Melrilix.Pfx.NGDeploy.Shared.HotfixInterface
{   
    /// <summary>
    /// Indicates the status of the Hotfix Execution
    /// </summary>
    public enum ExecutionStatus
    {
        /// <summary>
        /// The defult status, indicating that Hotfix has not been attempted atleast once.
        /// </summary>
        NotAttempted,
        /// <summary>
        /// This indicates that the Hotfix is currenlty being executed.
        /// </summary>
        Running,
        /// <summary>
        /// This status indicates that Hotfix execution was success.
        /// </summary>
        Complete,
        /// <summary>
        /// This status indicates that Hotfix execution has Failed.
        /// </summary>
        Failed
    }

    /// <summary>
    /// Describes the different activities performed by the user while using the AutomatedDeployer.
    /// This is used during update of all the hotfixes from server, to check if the item can be skipped from download.
    /// One of the pre-condition is if the item is not meant for current activity, it is discarded.
    /// </summary>
    public enum CurrentActivity
    {
        None,
        IUManagerLaunch,
        ProductUpdate,
        ProductInstall,
        Repair,
        Uninstall,
        ShellLaunch
    }

    /// <summary>
    /// Indicates the kind of filtering criterion to be used 
    /// while getting the list of hotfixes matching the filter
    /// </summary>
    public enum FilteringCriterion
    {
        /// <summary>
        /// To check the type of current operation is a criterion to filter the list of HotFixes
        /// </summary>
        CurrentActivity,
        /// <summary>
        /// To check whether the Hotfix is common to all products or it is a product specific one            
        /// </summary>
        ProductSpecificNature,
        /// <summary>
        /// To check the whether the hotfixes are already applied to the product 
        /// or not, and filter them accordingly
        /// </summary>        
        InstallationStatus
    }

    /// <summary>
    /// Indicates the type of disk operation to be performed as a part of 
    /// the install or update operation
    /// </summary>
    public enum FileActionType
    {
        None,
        Copy,
        Delete,
        ExecuteOnly,
        CopyAndExecute
    }

    /// <summary>
    /// Indicates whether file operation is for a folder or single file
    /// </summary>
    public enum FileType
    {
        File,
        Folder
    }

    /// <summary>
    /// Indicates the OS version of the user machine
    /// </summary>
    public enum OSType
    {
        /// <summary>
        /// Values are numbered by position; inserting a member in the middle changes the number of
        /// every later one.
        /// </summary>
        WinXP32bit,
        WinXP64bit,
        WinXP32bitSP1,
        WinXP64bitSP1,
        WinXP32bitSP2,
        WinXP64bitSP2,
        WinXP32bitSP3,
        WinXP64bitSP3,
        Vista32bit,
        Vista64bit,
        Vista32bitSP1,
        Vista64bitSP1,
        Vista32bitSP2,
        Vista64bitSP2,
        Win732bit,
        Win764bit,
        Win732bitSP1,
        Win764bitSP1,
        WindowServer200364bit,
        WindowServer200332bit,
        WindowServer200364bitSP1,
        WindowServer200332bitSP1,
        WindowServer200364bitSP2,
        WindowServer200332bitSP2,
        WindowServer200832bit,
        WindowServer200864bit,
        WindowServer200832bitSP1,
        WindowServer200864bitSP1,
        WindowServer200832bitSP2,
        WindowServer200864bitSP2,
        WindowServer2008R232bit,
        WindowServer2008R264bit,
        WindowServer2008R232bitSP1,
        WindowServer200864R2bitSP1,
        Win832Bit,
        Win832BitSP1,
        Win864Bit,
        Win864BitSP1,
        WindowServer201232bit,
        WindowServer201232bitSP1,
        WindowServer201264bit,
        WindowServer201264bitSP1,
        Other
    }

    /// <summary>
    /// Indicates the processor architecture of the user machine
    /// </summary>
    public enum ProcessorType
    {
        Bit32,
        Bit64
    }

    /// <summary>
    /// Indicates the Office version in user machine
    /// </summary>
    public enum OfficeType
    {
        /// <summary>
        /// Numbering starts at 1, so a default(OfficeType) of 0 is not a named value; stored
        /// numbers depend on this order.
        /// </summary>
        Office2003 = 1,
        Office2007,
        Office201032bit,
        Office201064bit,
        Other,
        NotInstalled,
        Office201332bit,
        Office201364bit,
        Office201632bit,
        Office201664bit
    }

    /// <summary>
    /// Indicates the streaming operation type. This value is used in
    /// SendNext of StartStreamingSend operations to indicate the kind of operation
    /// the file specified needs to be applied.
    /// </summary>
    public enum FileStreamingOperationType
    {
        /// <summary>
        /// Specifies that the file sent is a single file and should simply be copied
        /// to current directory specified. 
        /// </summary>
        FileDownload,
        /// <summary>
        /// Specifies that the file sent is a zipped version of the entire folder at 
        /// the current directory location.
        /// </summary>
        FolderDownload
    }
}
