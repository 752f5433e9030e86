/*
 * Manages deployment hotfixes described in an XML file under the common application data folder,
 * through one shared instance built by a static initializer. The file is deserialized into
 * HotFixInfo, and _allHotfixes is built from its mandatory and release-specific lists; every save
 * writes the file and then reloads it, which replaces those objects. InitiateHotfixExecutionFlow
 * stores the caller's context and sets each hotfix's IsEligible from the current activity, the
 * installed products and whether the hotfix reports itself installed. ExecuteHotfix then starts a
 * one-shot timer. Its callback reloads the file, runs each eligible hotfix's plug-in (loaded by
 * reflection) and saves its status, while a second thread waits to report Complete or Failed to
 * one client over a named pipe.
 */
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Linq;
using System.Reflection;
using System.Threading;
using Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface;
using System.Timers;
namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// HotFixManager Class
    /// </summary>
    public sealed class HotFixManager
    {
        #region Fields/Properties

        /// <summary>
        /// Set to true at the end of every LoadHotfixMetadata call; SetHotfixInfoValidity writes it
        /// only just before reloading, so after any reload it reads true.
        /// </summary>
        private static bool IsHotfixInfoValid = false;

        /// <summary>
        /// Full path of the XML file, passed to Utility.Deserialize on every reload.
        /// </summary>
        private string _hotfixXMLFilePath { get; set; }

        /// <summary>
        /// Static, but assigned by the instance constructor to the common application data folder;
        /// it is the root that the hotfix folder is combined with.
        /// </summary>
        private static string AllUserProfilePath = String.Empty;

        /// <summary>
        /// Replaced by the deserialized result on every reload, so references taken before a save
        /// or SetHotfixInfoValidity call still point at the previous graph.
        /// </summary>
        public HotfixInfo HotFixInfo { get; set; }

        /// <summary>
        /// Starts as a new default context; InitiateHotfixExecutionFlow replaces it with the
        /// caller's, and GetHotfixFileStreamingOperationList matches system components against its
        /// values.
        /// </summary>
        private HotfixExecutionContext HotfixExecutionContext = new HotfixExecutionContext();

        /// <summary>
        /// Built by the static initializer, so the constructor and its first file load run once,
        /// before the class is first used; an exception there surfaces as a
        /// TypeInitializationException.
        /// </summary>
        private static readonly HotFixManager _instance = new HotFixManager();


        /// <summary>
        /// One-shot timer created by each ExecuteHotfix call; its Elapsed handler does the actual
        /// run.
        /// </summary>
        private System.Timers.Timer _timer;
        /// <summary>
        /// Set by ExecuteHotfix and cleared in the timer handler's finally block; the handler
        /// returns early while it is false.
        /// </summary>
        private static bool _startTimer = false;
        /// <summary>
        /// Server end of the result pipe, created and disposed inside ExecuteHotfixWaiter.
        /// </summary>
        private NamedPipeServerStream pipeServer;
        /// <summary>
        /// Thread running ExecuteHotfixWaiter; after a successful run the timer handler joins it,
        /// which blocks until a pipe client has read the result.
        /// </summary>
        private Thread pipeServerThread;
        /// <summary>
        /// Outcome sent to the pipe client: true once the loop over eligible hotfixes ends without
        /// an exception, whatever each Execute returned, and false when the run threw.
        /// </summary>
        public static bool IsSuccessfullyExecuted = false;
        /// <summary>
        /// Stops a second run from starting while one is going: set true when a hotfix starts and
        /// cleared in the handler's finally block.
        /// </summary>
        public static bool IsExecutionInProgress = false;
        /// <summary>
        /// Shared between the timer thread and the waiter thread: the waiter polls it and opens the
        /// pipe only once it turns true, on success or after an exception.
        /// </summary>
        private bool areAllHotfixesExecuted = false;
        /// <summary>
        /// Holds every known hotfix once LoadHotfixMetadata has run; the eligibility filters and
        /// GetEligibleHotfixes work on it.
        /// </summary>
        private List<Hotfix> _allHotfixes = new List<Hotfix>();
        private object _lockObj = new object();
        /// <summary>
        /// Fixed path fragments and the pipe name that clients must use.
        /// </summary>
        private class Fields
        {
            /// <summary>
            /// Relative to the common application data folder; the constructor combines the two.
            /// </summary>
            public const string HOTFIXINFOXMLFOLDERRELATIVEPATH = @"IsolatedStorage\ELDETEC\Hotfix";
            /// <summary>
            /// Being a verbatim string, this is two characters, a backslash and the letter n, not a
            /// line break.
            /// </summary>
            public const string NEWLINE = @"\n";
            /// <summary>
            /// Name that clients open to read the single-line result written by
            /// ExecuteHotfixWaiter.
            /// </summary>
            public const string HOTFIXSERVERPIPENAME = "HOTFIXSERVERPIPE";
        }

        /// <summary>
        /// Message texts for the logs and exceptions raised while filtering.
        /// </summary>
        private class Resources
        {
            public const string INSTALLCONTEXTNOTSET = "Hotfix Execution Context is not set. Please set Hotfix Execution Context before calling ProcessHotfixInfo()";
            public const string INSTALLCONTEXTNOTSETTITLE = "ProcessHotfixInfo";
            public const string CURRENTACTIVITYNOTSET = "Current Activity is not set. Please set Current Activity";
            public const string ACTIVITYTYPENOTSUPPORTED = "Current Activity type is not supported";
            /// <summary>
            /// The {0} placeholder receives the activity name through string.Format in
            /// FilterHofixes.
            /// </summary>
            public const string HOTFIXNOTSUPPORTEDFORACTIVITY = "Hotfix Installation is not supported for {0} type activity";
            public const string HOTFIXEXECUTIONFLOWINITIATE = "Hotfix execution flow initiated";
        }
        #endregion


        #region Constructor 
        /// <summary>
        /// Private so that _instance stays the only instance; it fixes the file path and performs
        /// the first load.
        /// </summary>
        private HotFixManager()
        {
            AllUserProfilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // The file path is fixed once:
            // CommonApplicationData\IsolatedStorage\ELDETEC\Hotfix\HotfixInfo.xml.
            // LoadHotfixProcess also resolves hotfix assembly paths against this folder.
            _hotfixXMLFilePath = Path.Combine(Path.Combine(AllUserProfilePath, Fields.HOTFIXINFOXMLFOLDERRELATIVEPATH), "HotfixInfo.xml");
            LoadHotfixMetadata();
        }

        #endregion

        /// <summary>
        /// Returns the one shared instance, so every caller sees the same HotFixInfo, context and
        /// timer state.
        /// </summary>
        public static HotFixManager GetHotFixManager()
        {
            return _instance;
        }

        /// <summary>
        /// Builds the download list for one hotfix, mapping operation-name keys to
        /// repository-relative paths. A hotfix that is not system-specific gives at most one entry.
        /// A system-specific one keeps only the components that match the current context:
        /// executables get numbered keys and archives one shared key. The dictionary comes back
        /// empty when FileType is neither case or nothing matches.
        /// </summary>
        public Dictionary<string, string> GetHotfixFileStreamingOperationList(Hotfix eligibleHotfix)
        {
            Dictionary<string, string> hotfixFileStreamingOperationList = new Dictionary<string, string>();

            if (eligibleHotfix.InputArguments.SystemComponentInfo.IsSystemSpecific == false)
            {
                switch (eligibleHotfix.InputArguments.FileOperation.FileType)
                {
                    case FileType.Executable:
                        // Example: RepositoryRelativePath Fix\A and Executable setup.exe give key
                        // GetFile with value Fix\A\setup.exe.
                        hotfixFileStreamingOperationList.Add(FileStreamingOperationType.GetFile.ToString(), Path.Combine(eligibleHotfix.InputArguments.FileOperation.RepositoryRelativePath, eligibleHotfix.InputArguments.FileOperation.Executable));
                        break;
                    case FileType.Archive:
                        hotfixFileStreamingOperationList.Add(FileStreamingOperationType.GetArchive.ToString(), eligibleHotfix.InputArguments.FileOperation.RepositoryRelativePath);
                        break;
                }
            }
            else
            {
                // The filter dispatches on the Type string, which must equal the class name of the
                // component object because each branch casts to that class. An unrecognised Type
                // string makes the component inapplicable. The query is lazy and only runs in the
                // foreach below.
                IEnumerable<SystemInfo> applicableSystemHotfixList = eligibleHotfix.InputArguments.SystemComponentInfo.SystemComponents
                    .Where(systemHotfixInfo =>
                    {
                        var isHotfixApplicable = false;
                        switch (systemHotfixInfo.Type)
                        {
                            case nameof(OperatingSystemInfo):
                                // OperatingSystemInfo components apply only when their OSType
                                // equals the context's CurrentOSType.
                                if (((OperatingSystemInfo)systemHotfixInfo).OSType == HotfixExecutionContext.CurrentOSType)
                                {
                                    isHotfixApplicable = true;
                                }
                                break;
                            case nameof(OfficeSystemInfo):
                                // OfficeSystemInfo components apply when some
                                // InstalledOfficeVersions entry with a false flag has a key that,
                                // lowercased, equals the component's OfficeType lowercased, so the
                                // match ignores case.
                                isHotfixApplicable = HotfixExecutionContext.InstalledOfficeVersions
                                    .Where(installedOfficeVersions => installedOfficeVersions.Value == false)
                                    .Any(officeVersionWithNoPIA => officeVersionWithNoPIA.Key.ToString().ToLower() == ((OfficeSystemInfo)systemHotfixInfo).OfficeType.ToLower());
                                break;
                            case nameof(ProcessorInfo):
                                // ProcessorInfo components apply only on an exact match with the
                                // context's ProcessorArchitecture.
                                if (((ProcessorInfo)systemHotfixInfo).ProcessorArchitecture == HotfixExecutionContext.ProcessorArchitecture)
                                {
                                    isHotfixApplicable = true;
                                    break;
                                }
                                break;
                        }
                        return isHotfixApplicable;
                    }
                    );

                // Makes each executable key unique: two matching components give GetFile0 and
                // GetFile1, each pointing at its own FileName under RepositoryRelativePath. Add
                // throws on a repeated key, so the counter is required.
                int i = 0;
                foreach (var systemHotfixInfo in applicableSystemHotfixList)
                {
                    switch (eligibleHotfix.InputArguments.FileOperation.FileType)
                    {
                        case FileType.Executable:
                            hotfixFileStreamingOperationList.Add(FileStreamingOperationType.GetFile.ToString() + i.ToString(), Path.Combine(eligibleHotfix.InputArguments.FileOperation.RepositoryRelativePath, systemHotfixInfo.FileName));
                            i++;
                            break;
                        case FileType.Archive:
                            // Every applicable component names the same folder, so it is listed once.
                            hotfixFileStreamingOperationList[FileStreamingOperationType.GetArchive.ToString()] = eligibleHotfix.InputArguments.FileOperation.RepositoryRelativePath;
                            break;
                    }
                }
            }
            return hotfixFileStreamingOperationList;
        }

        /// <summary>
        /// Returns at once after starting a one-shot timer, and the hotfixes run later on the
        /// timer's thread in timer_Elapsed. The caller's thread is first paused for one second.
        /// </summary>
        public void ExecuteHotfix()
        {

            string logTitle = "ExecuteHotfix";

            LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"Inside Service call for {logTitle}");
            Thread.Sleep(1000); // to avoid Process.Start() error
            LogHelper.LogHelperInstance.WriteTraceLog(logTitle, "To avoid Process.Start() error, adding one second pause.");

            // Each call creates a new timer and replaces the field that timer_Elapsed later stops;
            // with AutoReset false it fires only once, one second after Start.
            _timer = new System.Timers.Timer();
            _timer.AutoReset = false;
            _timer.Interval = 1000; // one second
            // timer_Elapsed returns early unless this flag is set, so it must be true before
            // Start.
            _startTimer = true;
            _timer.Elapsed += timer_Elapsed;
            _timer.Start();
        }

        /// <summary>
        /// Applies name, property and value updates from the client to the persisted hotfix data,
        /// then saves. Entries whose name matches zero or several hotfixes, or whose property is
        /// not one of the five handled names, are logged and skipped. It returns true whenever it
        /// completes; a value that fails to parse throws before the save.
        /// </summary>
        public bool SaveHotfixInfo(List<SaveHotfixInfo> saveHotfixInfoList)
        {
            string logTitle = "SaveHotfixInfo";

            if (saveHotfixInfoList != null)
                LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"saveHotfixInfoList COUNT: {saveHotfixInfoList.Count()}");

            // Reloads first, so the updates land on what is on disk, and eligibility computed only
            // in memory is dropped.
            SetHotfixInfoValidity(false);

            foreach (SaveHotfixInfo saveHotfixInfo in saveHotfixInfoList)
            {
                // Names are compared with ==, so matching is exact and case-sensitive.
                List<Hotfix> saveHotfixList = HotFixInfo.MandatoryHotfixes.FindAll(eligibleHotfix => eligibleHotfix.Name == saveHotfixInfo.EligibleHotfixName);

                if (saveHotfixList.Count() > 1)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog(logTitle, $"Incorrect Data Error. We should not have more than one Hotfix with the same name.");
                    continue;
                }
                else if (saveHotfixList.Count() < 1)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog(logTitle, $"Data Loss Error. As Client found one hotfix with this name as eligible.");
                    continue;
                }

                else if (string.Compare(saveHotfixInfo.PropertyToBeSaved, "CurrentExecutionStatus") == 0)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"CurrentExecutionStatus value of {saveHotfixList[0].Name} is being updated to {saveHotfixInfo.ValueToBeSaved}");
                    // Enum.Parse is case-sensitive and throws ArgumentException for text that is
                    // neither an ExecutionStatus name nor a number; nothing in this method catches
                    // it.
                    saveHotfixList[0].CurrentExecutionStatus = (ExecutionStatus)Enum.Parse(typeof(ExecutionStatus), saveHotfixInfo.ValueToBeSaved);
                }

                else if (string.Compare(saveHotfixInfo.PropertyToBeSaved, "IsEligible") == 0)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"IsEligible value of {saveHotfixList[0].Name} is being updated to {saveHotfixInfo.ValueToBeSaved}");
                    // Convert.ToBoolean accepts True or False in any case with surrounding spaces,
                    // returns false for a null value and throws FormatException for any other
                    // text.
                    saveHotfixList[0].IsEligible = Convert.ToBoolean(saveHotfixInfo.ValueToBeSaved);
                }
                else if (string.Compare(saveHotfixInfo.PropertyToBeSaved, "DownloadRootLocation") == 0)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"DownloadRootLocation value of {saveHotfixList[0].Name} is being updated to {saveHotfixInfo.ValueToBeSaved}");
                    // When the hotfix has no InputArguments, the location update is skipped after
                    // the trace log.
                    if (saveHotfixList[0].InputArguments != null)
                    {
                        saveHotfixList[0].InputArguments.DownloadRootLocation = Convert.ToString(saveHotfixInfo.ValueToBeSaved);
                    }
                }
                
                else if(string.Compare(saveHotfixInfo.PropertyToBeSaved, "InstallLocation") == 0)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"InstallLocation value of {saveHotfixList[0].Name} is being updated to {saveHotfixInfo.ValueToBeSaved}");
                    if (saveHotfixList[0].InputArguments !=null)
                    {
                        saveHotfixList[0].InputArguments.InstallLocation = Convert.ToString(saveHotfixInfo.ValueToBeSaved);
                    }
                }

                else if (string.Compare(saveHotfixInfo.PropertyToBeSaved, "ProcessorArchitecture") == 0)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"ProcessorArchitecture value of {saveHotfixList[0].Name} is being updated to {saveHotfixInfo.ValueToBeSaved}");
                    // Sets the value on the hotfix itself, the same property that
                    // SetCurrentSystemComponentType overwrites from the context.
                    saveHotfixList[0].ProcessorArchitecture = Convert.ToString(saveHotfixInfo.ValueToBeSaved);
                }

                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog(logTitle, $"Type to be Saved Not Supported");
                }

            }
            LogHelper.LogHelperInstance.WriteVerboseLog(logTitle, string.Format("Before SaveHotfixInfo()"));
            // Writes the updated HotFixInfo and reloads it.
            this.SaveHotfixInfo();
            LogHelper.LogHelperInstance.WriteVerboseLog(logTitle, $"After SaveHotfixInfo()"); return true;
        }

        /// <summary>
        /// Entry point for filtering: stores the context, recomputes IsEligible on every hotfix and
        /// returns the eligible ones. Any exception from filtering, including the
        /// NotSupportedException for REPAIR, UPGRADE and REMOVECOMPONENT, is logged and turned into
        /// a null result. Eligibility set here lives only in memory until a save.
        /// </summary>
        public IEnumerable<Hotfix> InitiateHotfixExecutionFlow(HotfixExecutionContext hotfixExecutionContext)
        {
            IEnumerable<Hotfix> eligibleHotfixes = null;
            string logTitle = $"{nameof(InitiateHotfixExecutionFlow)}";
            try
            {
                LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"{Resources.HOTFIXEXECUTIONFLOWINITIATE}");
                SetHotfixExecutionContext(hotfixExecutionContext);
                // The query is bound to the current _allHotfixes list; after a later reload it
                // still enumerates the old objects, not the reloaded ones.
                eligibleHotfixes = GetEligibleHotfixes();
            }
            catch (Exception ex)
            {
                eligibleHotfixes = null;
                LogHelper.LogHelperInstance.WriteErrorLog($"Error in {logTitle}", ex.ToString());

            }
            return eligibleHotfixes;
        }

        /// <summary>
        /// Writes HotFixInfo as it stands, including IsEligible values set by filtering, so a save
        /// after InitiateHotfixExecutionFlow persists that eligibility.
        /// </summary>
        public void SaveHotfixInfo()
        {
            Utility.Serialize("HotfixInfo.xml", HotFixInfo);
            //set the save hotfix info validity flag to _false so eligible hotfixes can be reloaded from disk.
            SetHotfixInfoValidity(false);
        }
        /// <summary>
        /// Whatever flag is passed, the reload that follows sets IsHotfixInfoValid back to true, so
        /// in effect the call reloads from disk and discards unsaved in-memory changes.
        /// </summary>
        public void SetHotfixInfoValidity(bool hotfixInfoValidityFlag)
        {
            IsHotfixInfoValid = hotfixInfoValidityFlag;
            LoadHotfixMetadata();
        }

        /// <summary>
        /// Returns the hotfix list that passes the business logic filter criteria
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Hotfix> GetEligibleHotfixes()
        {
            // Lazy: each enumeration reads IsEligible again, so a Count() followed by a foreach
            // can see different sets if eligibility changes in between.
            return _allHotfixes.Where(hotfix => hotfix.IsEligible == true);
        }

        /// <summary>
        /// Runs once per ExecuteHotfix call, on a timer thread. It starts the waiter thread and
        /// then, unless a run is already in progress, reloads the file and executes each eligible
        /// hotfix in turn, saving its status before and after. The outcome is recorded for the
        /// waiter, and the finally block clears the run flags and stops the timer in every case.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            string logTitle = "HotfixManager:timer_Elapsed";
            try
            {
                // Reset before the waiter starts, so the waiter blocks until this run ends rather
                // than reporting an earlier run's result.
                areAllHotfixesExecuted = false;
                LogHelper.LogHelperInstance.WriteVerboseLog(logTitle, $"AREALLHOTFIXESEXECUTED: {areAllHotfixesExecuted}");
                pipeServerThread = new Thread(ExecuteHotfixWaiter);
                pipeServerThread.Start();
               
                LogHelper.LogHelperInstance.WriteVerboseLog(logTitle, $"_startTimer: {_startTimer.ToString().ToUpper()}, IsExecutionInProgress: {IsExecutionInProgress.ToString().ToUpper()}");
                if (_startTimer != true)
                {
                    LogHelper.LogHelperInstance.WriteVerboseLog(logTitle, $"Before RETURN");
                    return;
                }
                    
                if (IsExecutionInProgress != true)
                {
                    LogHelper.LogHelperInstance.WriteVerboseLog(logTitle, $"Processing ALL ELIGIBLE HOTFIXES");

                    // Reloads from disk, so only eligibility that has been saved, for example
                    // through SaveHotfixInfo(list), decides which hotfixes run here.
                    SetHotfixInfoValidity(false);
                    IEnumerable<Hotfix> eligibleHotfixes = GetEligibleHotfixes();
                    // The loop enumerates the list loaded just above. The saves inside reload
                    // HotFixInfo into new objects, so this list is never modified and the loop
                    // keeps going over its original items.
                    foreach (Hotfix eligibleHotfix in eligibleHotfixes)
                    {
                        // Loading the Hotfix process Metadata
                        LoadHotfixProcess(eligibleHotfix);
                        LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"Hotfix process is loaded before execution.");
                        // Set inside the loop, so with no eligible hotfix it stays false.
                        IsExecutionInProgress = true;
                        eligibleHotfix.CurrentExecutionStatus = ExecutionStatus.Running;
                        LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"Mark the CurrentExecutionStatus = Running for {eligibleHotfix.Name}");
                        // Persists Running before Execute, so the file shows the hotfix as running
                        // while it executes; the save also reloads, which leaves eligibleHotfix
                        // outside the new HotFixInfo.
                        this.SaveHotfixInfo();
                        LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"Saved the CurrentExecutionStatus = Running for {eligibleHotfix.Name}");

                        // Invoking execute method on Hotfix process                    
                        LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"Beginning to execute {eligibleHotfix.Name} at {DateTime.Now.ToString()}");
                        // Execute's return value becomes IsExecuted; LoadHotfixProcess linked the
                        // plug-in to this Hotfix through HotfixMetaData.
                        eligibleHotfix.IsExecuted = eligibleHotfix.HotfixProcess.Execute();

                        
                        //update hotfixInfo with the executed information (i.e Mark the hotfix as executed)
                        Hotfix existingHotfix = HotFixInfo.MandatoryHotfixes.Find(hf => hf.Name == eligibleHotfix.Name);
                        // The removal and re-add are needed because the save above reloaded
                        // HotFixInfo; without them the Execute result would stay on a detached
                        // object and never reach the file. If no hotfix of that name is found,
                        // Remove does nothing and the hotfix is simply added.
                        HotFixInfo.MandatoryHotfixes.Remove(existingHotfix);
                        HotFixInfo.MandatoryHotfixes.Add(eligibleHotfix);
                        this.SaveHotfixInfo();
                        LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"Saved the CurrentExecutionStatus = Complete for {eligibleHotfix.Name}");
                    }
                    LogHelper.LogHelperInstance.WriteVerboseLog(logTitle, $"End of ForEach loop for all eligible hotfixes. Count of eligible hotfix = {eligibleHotfixes.Count()}");
                    // Releases the waiter thread, which then opens the pipe.
                    areAllHotfixesExecuted = true;
                    // The waiter reads this only after a client has connected.
                    IsSuccessfullyExecuted = true;
                    // Blocks this timer thread until a client has connected and received the
                    // result.
                    pipeServerThread.Join();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog(logTitle, ex);
                IsSuccessfullyExecuted = false;
                LogHelper.LogHelperInstance.WriteVerboseLog(logTitle, $"Exception occurred in {logTitle}. AREALLHOTFIXESEXECUTED: {areAllHotfixesExecuted}");
                // Releases the waiter on failure too, so the client receives Failed; this path
                // does not join the thread.
                areAllHotfixesExecuted = true;
            }
            finally
            {
                // Cleared in every case so that a later ExecuteHotfix can run again; AutoReset is
                // already off, and Stop keeps the timer halted.
                IsExecutionInProgress = false;
                _startTimer = false;
                _timer.Stop();
            }
        }

        /// <summary>
        /// Runs on pipeServerThread. It polls every 200 ms until the run finishes, then creates a
        /// named pipe that the current user fully controls and authenticated users may read. It
        /// waits for one client, writes one line with Complete or Failed, and closes.
        /// </summary>
        private void ExecuteHotfixWaiter()
        {
            string logTitle = $"{nameof(ExecuteHotfixWaiter)}";
            try
            {
                LogHelper.LogHelperInstance.WriteVerboseLog(logTitle, $"AREALLHOTFIXESEXECUTED: {areAllHotfixesExecuted}");
                // The poll ends only because timer_Elapsed sets areAllHotfixesExecuted to true on
                // both its success path and its exception path.
                while (areAllHotfixesExecuted == false)
                {
                    Thread.Sleep(200);
                    LogHelper.LogHelperInstance.WriteVerboseLog(logTitle, "PIPESERVERTHREAD:Waiting................");
                }

                PipeSecurity ps = new PipeSecurity();
                var ownerSid = WindowsIdentity.GetCurrent().User;
                ps.AddAccessRule(new PipeAccessRule(ownerSid, PipeAccessRights.FullControl, AccessControlType.Allow));

                // This is the Authenticated Users SID, whatever the variable name says; those
                // accounts get read access only.
                var everyoneSid = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
                ps.AddAccessRule(new PipeAccessRule(everyoneSid, PipeAccessRights.Read, AccessControlType.Allow));

                // Outbound byte-mode pipe; up to three server instances may share this name at
                // once.
                using (pipeServer = new NamedPipeServerStream(
                Fields.HOTFIXSERVERPIPENAME,
                PipeDirection.Out,
                maxNumberOfServerInstances: 3,
                transmissionMode: PipeTransmissionMode.Byte,
                PipeOptions.None,
                0,
                0,
                ps))
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"PIPESERVERTHREAD:NamedPipeServerStream object created.");

                    // Wait for a client to connect
                    LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"PIPESERVERTHREAD:Waiting for client connection...");
                    // Blocks with no timeout until a client opens the pipe; each run serves one
                    // connection.
                    pipeServer.WaitForConnection();
                    LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"PIPESERVERTHREAD:Client connected.");

                    try
                    {
                        // Send the execution result to the client process.
                        using (StreamWriter sw = new StreamWriter(pipeServer))
                        {
                            sw.AutoFlush = true;
                            // The client reads one line, the ExecutionStatus name Complete or
                            // Failed; disposing the writer also disposes the pipe stream.
                            sw.WriteLine(IsSuccessfullyExecuted? ExecutionStatus.Complete.ToString() : ExecutionStatus.Failed.ToString());
                        }
                    }
                    // Catch the IOException that is raised if the pipe is broken or disconnected.
                    catch (IOException e)
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"PIPESERVERTHREAD:ERROR: {e.Message}");
                    }
                } //using NamedPipeServerStream
            } //try
            finally
            {
                // When the using block ran, pipeServer is already disposed, and Close on a
                // disposed stream does nothing further.
                if (pipeServer != null)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"PIPESERVERTHREAD:In Finally");
                    pipeServer.Close();
                }
            }
        }

        /// <summary>
        /// Order matters: the context is stored first because both following steps read it, and
        /// component values are copied onto the hotfixes before filtering runs.
        /// </summary>
        private void SetHotfixExecutionContext(HotfixExecutionContext hotfixExecutionContext)
        {
            this.HotfixExecutionContext = hotfixExecutionContext;
            SetCurrentSystemComponentType();
            ProcessHotfixInfo();

        }

        /// <summary>
        /// Copies the context's OS type, installed Office versions and processor architecture onto
        /// every hotfix, whether eligible or not.
        /// </summary>
        private void SetCurrentSystemComponentType()
        {
            foreach (var eligibleHotfix in _allHotfixes)
            {
                eligibleHotfix.CurrentOSType = this.HotfixExecutionContext.CurrentOSType;
                eligibleHotfix.InstalledOfficeVersions = this.HotfixExecutionContext.InstalledOfficeVersions;
                eligibleHotfix.ProcessorArchitecture = this.HotfixExecutionContext.ProcessorArchitecture;
            }

        }

        /// <summary>
        /// Throws when no context is set; otherwise it filters by the context's current activity.
        /// </summary>
        private void ProcessHotfixInfo()
        {
            string logTitle = $"{nameof(ProcessHotfixInfo)}";

            if (this.HotfixExecutionContext != null)
            {
                FilterHofixes(this.HotfixExecutionContext.CurrentActivity);
                GetEligibleHotfixes();
            }
            else
            {
                LogHelper.LogHelperInstance.WriteErrorLog(logTitle, $"{Resources.INSTALLCONTEXTNOTSET}");
                throw new Exception($"{Resources.INSTALLCONTEXTNOTSET}");
            }

        }

        /// <summary>
        /// NEWINSTALL, MAINTENANCE and ADDNEWCOMPONENT run the product-specific pass and then the
        /// installed-state pass. NONE, REPAIR, UPGRADE, REMOVECOMPONENT and any other value throw,
        /// and those exceptions reach InitiateHotfixExecutionFlow.
        /// </summary>
        private void FilterHofixes(CurrentActivity currentActivity)
        {
            string logTitle = $"{nameof(FilterHofixes)}-CurrentActivity";

            LogHelper.LogHelperInstance.WriteTraceLog(logTitle, $"");


            switch (currentActivity)
            {
                case CurrentActivity.NONE:
                    LogHelper.LogHelperInstance.WriteErrorLog(logTitle, $"{Resources.CURRENTACTIVITYNOTSET}");
                    throw new Exception($"{Resources.CURRENTACTIVITYNOTSET}");

                case CurrentActivity.NEWINSTALL:
                    // The product-specific pass must come first: it fixes the eligible set, which
                    // the second pass then narrows by dropping hotfixes that are already
                    // installed.
                    FilterHotfixes(FilteringCriterion.PRODUCTSPECIFICFILTER, currentActivity);
                    FilterHotfixes(FilteringCriterion.NONPRODUCTSPECIFICFILTER, currentActivity);
                    break;

                case CurrentActivity.REPAIR:
                    LogHelper.LogHelperInstance.WriteAuditLog(logTitle, $"Hotfix Installation is not supported for {currentActivity.ToString()} type activity");
                    throw new NotSupportedException(string.Format(Resources.HOTFIXNOTSUPPORTEDFORACTIVITY, currentActivity.ToString()));

                case CurrentActivity.MAINTENANCE:
                    FilterHotfixes(FilteringCriterion.PRODUCTSPECIFICFILTER, currentActivity);
                    FilterHotfixes(FilteringCriterion.NONPRODUCTSPECIFICFILTER, currentActivity);
                    break;

                case CurrentActivity.UPGRADE:
                    LogHelper.LogHelperInstance.WriteAuditLog(logTitle, $"Hotfix Installation is not supported for {currentActivity.ToString()} type activity");
                    throw new NotSupportedException(string.Format(Resources.HOTFIXNOTSUPPORTEDFORACTIVITY, currentActivity.ToString()));

                case CurrentActivity.REMOVECOMPONENT:
                    LogHelper.LogHelperInstance.WriteAuditLog(logTitle, $"Hotfix Installation is not supported for {currentActivity.ToString()} type activity");
                    throw new NotSupportedException(string.Format(Resources.HOTFIXNOTSUPPORTEDFORACTIVITY, currentActivity.ToString()));

                case CurrentActivity.ADDNEWCOMPONENT:
                    FilterHotfixes(FilteringCriterion.PRODUCTSPECIFICFILTER, currentActivity);
                    FilterHotfixes(FilteringCriterion.NONPRODUCTSPECIFICFILTER, currentActivity);
                    break;
                default:
                    LogHelper.LogHelperInstance.WriteAuditLog(logTitle, $"{Resources.ACTIVITYTYPENOTSUPPORTED}");
                    throw new Exception($"{Resources.ACTIVITYTYPENOTSUPPORTED}");
            }


        }

        /// <summary>
        /// Recomputes IsEligible in one of two passes. The product-specific pass picks
        /// product-specific hotfixes that match the context. When products are installed or the
        /// activity is MAINTENANCE, it makes exactly those plus every non-product-specific hotfix
        /// eligible. The installed-state pass loads the plug-in of each eligible hotfix and marks
        /// ineligible every one whose IsInstalled returns true.
        /// </summary>
        private void FilterHotfixes(FilteringCriterion productSpecificNature, CurrentActivity currentActivity)
        {

            List<Hotfix> hotFixList = new List<Hotfix>();

            switch (productSpecificNature)
            {
                case FilteringCriterion.PRODUCTSPECIFICFILTER:

                    // Outside MAINTENANCE, a product-specific hotfix matches when any of its
                    // intended products is among the installed products.
                    if (!(currentActivity == CurrentActivity.MAINTENANCE))
                    {
                        hotFixList = _allHotfixes.FindAll(
                            hotfix => hotfix.IsProductSpecific == true &&
                                        hotfix.IntendedProducts.Any(product => this.HotfixExecutionContext.InstalledProducts.Contains(product))
                        );

                        // With matches, only they stay eligible for now; with none, every
                        // currently eligible hotfix is cleared.
                        if (hotFixList.Count > 0)
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog($"ELIGIBLEPRODUCTSPECIFIC Hotfix COUNT: {hotFixList.Count()}");
                            SetHotfixEligibility(hotFixList, true);
                        }
                        else
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog($"ELIGIBLEPRODUCTSPECIFIC Hotfix COUNT: ZERO");
                            // No Product Specific Hotfix is eligible so skip other Hotfixes if any selected
                            SetHotfixEligibility(GetEligibleHotfixes(), false);
                        }
                    }
                    else
                    {
                        // For MAINTENANCE the match is against the single context Product instead,
                        // and hotfixes flagged as part of the product install are left out.
                        hotFixList = _allHotfixes.FindAll(
                            hotfix => hotfix.IsProductSpecific == true &&
                                        hotfix.IntendedProducts.Any(product => this.HotfixExecutionContext.Product.Equals(product)) &&
                                        hotfix.IsPartOfProductInstall == false
                        );

                        if (hotFixList.Count > 0)
                        {
                            SetHotfixEligibility(hotFixList, true);
                        }
                        else
                        {
                            // No Product Specific Hotfix is eligible so skip other Hotfixes if any selected
                            SetHotfixEligibility(GetEligibleHotfixes(), false);
                        }
                    }


                    int i = 1;
                    foreach (var hotfix in hotFixList)
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog($"FOR EACH{i}: ELIGIBLEPRODUCTSPECIFIC Hotfix: {hotfix.Name}");
                        i++;
                    }

                    #region Other Solutions Hotfixes Filter Code

                    // Example: installed products {A}; H1 targets A, H2 targets B, H3 is not
                    // product-specific. The pass ends with H1 and H3 eligible and H2 not. With no
                    // installed products outside MAINTENANCE, nothing matches, the eligible set
                    // was cleared above and this block is skipped, so no hotfix stays eligible.
                    if (this.HotfixExecutionContext.InstalledProducts.Count > 0 || currentActivity == CurrentActivity.MAINTENANCE)
                    {
                        IEnumerable<Hotfix> allNonProductSpecificHotFixes = _allHotfixes.Where(hotfix => hotfix.IsProductSpecific == false);
                        //union all eligiblehotfixes
                        var allEligibleHotfix = allNonProductSpecificHotFixes.Union(hotFixList);
                        // Flag true makes the union the exact eligible set: every hotfix outside
                        // it is set false.
                        SetHotfixEligibility(allEligibleHotfix,true);
                    }
                    #endregion

                    break;
                case FilteringCriterion.NONPRODUCTSPECIFICFILTER:
                    // Taken after the first pass, so it holds the hotfixes that pass left
                    // eligible.
                    IEnumerable<Hotfix> eligibleHotfixes = GetEligibleHotfixes();
                    LogHelper.LogHelperInstance.WriteVerboseLog("HotFixManager.FilterHotfixes", "Count of eligibleHotfixes = " + eligibleHotfixes.Count());
                    foreach (Hotfix eligibleHotfix in eligibleHotfixes)
                    {
                        // Plug-ins are loaded only where missing, because IsInstalled below needs
                        // one on every eligible hotfix.
                        if (eligibleHotfix.HotfixProcess == null)
                        {
                            LoadHotfixProcess(eligibleHotfix);
                        }
                    }

                    // Lazy: IsInstalled runs again on every enumeration, so each hotfix is asked
                    // several times, by the Count calls, the log loop and SetHotfixEligibility.
                    IEnumerable<Hotfix> InstalledHotfixes = eligibleHotfixes.Where(hotfix => hotfix.HotfixProcess.IsInstalled() == true);
                    if (InstalledHotfixes.Count() > 0)
                        LogHelper.LogHelperInstance.WriteVerboseLog("HotFixManager.FilterHotfixes", "COUNT: " + InstalledHotfixes.Count());
                    else
                        LogHelper.LogHelperInstance.WriteVerboseLog("HotFixManager.FilterHotfixes", "COUNT: ZERO");
                    foreach (var InstalledHotfix in InstalledHotfixes)
                    {
                        LogHelper.LogHelperInstance.WriteVerboseLog("HotFixManager.FilterHotfixes", "Installed Hotfix: " + InstalledHotfix.Name);
                    }
                    // Flag false clears only these hotfixes and leaves the rest of the first
                    // pass's result unchanged.
                    SetHotfixEligibility(InstalledHotfixes, false);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Flag true makes the passed hotfixes the exact eligible set; flag false clears only those
        /// passed and leaves every other hotfix as it was. hotfixes is enumerated more than once,
        /// so a lazy query whose filter reads IsEligible can change its contents while this runs.
        /// </summary>
        private void SetHotfixEligibility(IEnumerable<Hotfix> hotfixes, bool flag)
        {
            if (flag == true)
            {
                //revert all hotfixes eligibility to false except those passed as parameter
                var except = _allHotfixes.Except(hotfixes);
                foreach (var hotfix in except)
                {
                    hotfix.IsEligible = false;
                }
            }
            if (hotfixes.Count() > 0)
            {
                foreach (var hotfix in hotfixes)
                {
                    hotfix.IsEligible = flag;
                }
            }


        }

        /// <summary>
        /// Loads the hotfix assembly from TypeInfo.Path, resolved against the hotfix folder; an
        /// absolute TypeInfo.Path replaces the folder altogether. It instantiates the first
        /// exported type that implements IHotfix, derives from HotfixBase and has a public
        /// parameterless constructor, and First throws InvalidOperationException when no type
        /// qualifies. The new instance gets the Hotfix as its HotfixMetaData, so plug-in and
        /// metadata refer to each other.
        /// </summary>
        private void LoadHotfixProcess(Hotfix eligibleHotfix)
        {

            // Loading the Hotfix Process Metadata
            Assembly assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(_hotfixXMLFilePath), eligibleHotfix.TypeInfo.Path));

            eligibleHotfix.HotfixProcess = (from type in assembly.GetExportedTypes()
                                            where type.GetInterfaces().Contains(typeof(IHotfix))
                                               && type.GetConstructor(Type.EmptyTypes) != null
                                               && type.IsSubclassOf(typeof(HotfixBase))
                                            select Activator.CreateInstance(type) as IHotfix).First();

            eligibleHotfix.HotfixProcess.HotfixMetaData = eligibleHotfix;
        }

        /// <summary>
        /// Reads the XML file into HotFixInfo, rebuilds _allHotfixes from it and marks the data
        /// valid; the constructor, every save and every SetHotfixInfoValidity call go through here.
        /// </summary>
        private void LoadHotfixMetadata()
        {
            HotFixInfo = Utility.Deserialize<HotfixInfo>("HotfixInfo.xml", _hotfixXMLFilePath);
            // _allHotfixes is the same List instance as HotFixInfo.MandatoryHotfixes, not a copy.
            // The AddRange below therefore also puts the release-specific hotfixes into
            // MandatoryHotfixes. Name lookups against MandatoryHotfixes then see both groups.
            // Once saved, they are read back among the mandatory ones, so they are not added twice.
            _allHotfixes = HotFixInfo.MandatoryHotfixes;
            // ToList finishes the name check over _allHotfixes before AddRange modifies that same
            // list, which would otherwise fail as a modified collection. Because the check sees
            // only the list as it was before adding, two release entries with the same name are
            // both added.
            _allHotfixes.AddRange(HotFixInfo.ReleaseSpecificHotFixes.Where(release => !_allHotfixes.Any(hotfix => hotfix.Name == release.Name)).ToList());
            IsHotfixInfoValid = true;
        }

    }
}
