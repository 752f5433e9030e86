/*
 * Runs privileged deployment work on behalf of client processes: MSI patch install and removal,
 * product uninstall, product repair and launches of allowed executables. Each kind of job is
 * queued by an internal method that stores its arguments in fields and starts a one-second,
 * non-repeating System.Timers.Timer. The matching Elapsed handler then does the work on a
 * thread-pool thread and reports the outcome as an ASCII string over the named pipe
 * NamedPipeHelper.IUMANAGER_PIPE_NAME, connecting before each message and disconnecting after it.
 * Running flags stop each handler from re-entering itself. The main install timer re-arms itself
 * every second and stays idle until InstallUpdate or UnInstallUpdate sets _startTimer. The
 * remaining members forward to helpers for the registry, services, isolated storage, product XML,
 * certificates, pods and environment variables, and several of them first check the caller's
 * process name with CheckValidProcess.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.PODConfiguration;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.NamedPipe;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Timers;

namespace Melrilix.Pfx.NGDeploy.Client.Service.Update
{
    /// <summary>
    /// Used through the Instance singleton. Most job state lives in static fields, so that state is
    /// shared by every instance that gets created.
    /// </summary>
    internal class UpdateManager
    {
      
        /// <summary>
        /// Selects which operation the main timer handler runs next. Both branches set it back to
        /// None once their work is done.
        /// </summary>
        private UpdateOperationContext _updateOperationContext;

        /// <summary>
        /// Backing field for Instance. _timer_Elapsed sets it to null after an exception, so the
        /// next read of Instance builds a fresh manager with a new timer and a new pipe client.
        /// </summary>
        private static UpdateManager _instance;

        /// <summary>
        /// Creates the manager on first read. Construction also starts the polling timer, so the
        /// first access to Instance starts background polling.
        /// </summary>
        public static UpdateManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UpdateManager();
                }

                return _instance;

            }

        }


        /// <summary>
        /// False means the queued operation has not been picked up yet. The handler sets it to true
        /// before running the operation and never clears it afterwards; only a new InstallUpdate or
        /// UnInstallUpdate call resets it.
        /// </summary>
        private static bool _IsInstallInProgress = false;

        private static bool _IsInstallSuccess = false;

        /// <summary>
        /// Read once, when the type is initialized. The appSettings key must exist under exactly
        /// this spelling, or ToString on the missing entry throws while the static initializer
        /// runs.
        /// </summary>
        private static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();

        Guid _productCode;
        
        Guid _packageCode;

        /// <summary>
        /// One pipe client shared by every timer handler in this class. Each constructor call
        /// replaces it.
        /// </summary>
        private static NamedPipeClientService _namedPipeIUManagerClient;
        /// <summary>
        /// File names that InstallRootCertificate looks for in the directory of the entry assembly.
        /// </summary>
        private static string[] certificateList = { "entrust_ssl_ca7-24-2029.cer" };

        /// <summary>
        /// Copied from InstallUpdate and passed unchanged to MsiExecHelper.InstallPatch.
        /// </summary>
        private bool _isLastPatch;

        /// <summary>
        /// Patch path and install location for the pending install. Both are set by InstallUpdate
        /// and read by the timer handler.
        /// </summary>
        string _patchFile = string.Empty;
        string _productInstallLocation = string.Empty;

        private object _lockObj = new object();

        /// <summary>
        /// Sets up the polling timer. Because AutoReset is false the timer fires only once per
        /// start, and the finally block in _timer_Elapsed re-arms it after every tick, which is
        /// what turns it into a one-second poll.
        /// </summary>
        public UpdateManager()
        {
           _namedPipeIUManagerClient = new NamedPipeClientService();

            _timer = new Timer();
            _timer.AutoReset = false;
            _timer.Interval = 1000;

            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            _timer.Start();

        }

        /// <summary>
        /// Gate for the polling timer: while it is false, every tick returns at once. The install
        /// and uninstall requests set it last, after they have stored all their arguments.
        /// </summary>
        static bool _startTimer = false;

        /// <summary>
        /// Runs the queued install or uninstall at most once per request and reports the result
        /// over the pipe. When a tick has nothing to do it falls through to the finally block,
        /// which restarts the timer one second later. A thrown exception is the only path that
        /// stops the polling.
        /// </summary>
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            bool restartTimer = true;
            try
            {

                // This return still passes through the finally block with restartTimer true, so
                // polling goes on while the manager is idle.
                if (!_startTimer)
                {
                    return;
                }

                if (!_IsInstallInProgress)
                {
                    MsiExecHelper msiexec = new MsiExecHelper();
                    string errorString = (string.Empty);
                    // Set before the MSI call, so ticks that arrive later skip the work until a
                    // new request resets the flag.
                    _IsInstallInProgress = true;

                    if (_updateOperationContext == UpdateOperationContext.Install)
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager._timer_Elapsed", string.Format("Triggered Install of : {0} for the product : {1}", _patchFile.ToString(), _productCode.ToString()));

                        // errorString is passed by ref. If it comes back with any text, the code
                        // below reports failure even when InstallPatch returned true.
                        _IsInstallSuccess = msiexec.InstallPatch(_patchFile, _productCode, _isLastPatch, _productInstallLocation, ref errorString, _updateOfficeframeworkplugin);

                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager._timer_Elapsed", string.Format("Install completed for  : {0} for the product : {1}", _patchFile.ToString(), _productCode.ToString()));
                        _updateOperationContext = UpdateOperationContext.None;
                    }
                    else if (_updateOperationContext == UpdateOperationContext.UnInstall)
                    {
                        // This branch never writes to errorString. A false result therefore
                        // reaches the else branch below with an empty string, and the pipe message
                        // sent is empty.
                        _IsInstallSuccess = msiexec.UninstallPatch(_packageCode,_productCode);

                        _updateOperationContext = UpdateOperationContext.None;
                    }

                    // Connects only when the pipe is down, because every earlier report ends with
                    // a Disconnect.
                    if (!_namedPipeIUManagerClient.Connected)
                    {
                        _namedPipeIUManagerClient.Connect(NamedPipeHelper.IUMANAGER_PIPE_NAME);
                    }


                    if (_namedPipeIUManagerClient.Connected)
                    {
                        ASCIIEncoding asen = new ASCIIEncoding();
                       

                        // The reply is "InstallSuccess" only when the result is true and no error
                        // text came back. Example: a true result with errorString "1603" sends
                        // "1603".
                        if (_IsInstallSuccess && string.IsNullOrEmpty(errorString))
                        {
                            // Writes the static message field declared near the end of the class,
                            // not a local variable.
                            message = "InstallSuccess";
                        }
                        else
                        {
                            message = errorString;
                        }

                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager._timer_Elapsed", string.Format("Send Message to Client  : {0} for the product : {1} with InstallStatus : {2} ", _patchFile.ToString(), _productCode.ToString(), _IsInstallSuccess.ToString()));
                       
                        _namedPipeIUManagerClient.SendMessage(asen.GetBytes(message));

                        // Disconnect from server and close handle
                        _namedPipeIUManagerClient.Disconnect();


                    }
                    // Clears the gate so later ticks idle until InstallUpdate or UnInstallUpdate
                    // arms it again.
                    _startTimer = false;
                }
                return;
            }
            catch (Exception ex)
            {
                // Any exception from the MSI calls or the pipe is logged and then forwarded to the
                // client as its message text.
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager._timer_Elapsed", ex);
                _IsInstallSuccess = false;
                SendInstallFailure(ex.Message);
                // Keeps the finally block from restarting this timer, so this instance stops
                // polling for good.
                restartTimer = false;
                // Drops the singleton. The next Instance read constructs a new manager, which
                // starts its own timer and replaces the shared pipe client.
                _instance = null;
                return;
            }
            finally
            {
                if (restartTimer)
                {
                    _timer.Start();
                }
            }
        }

        /// <summary>
        /// Best-effort report used after a failure. Errors from connecting or sending are logged
        /// and swallowed, so the catch block that calls it cannot throw a second time.
        /// </summary>
        private void SendInstallFailure(string errorMessage)
        {
            try
            {
                if (!_namedPipeIUManagerClient.Connected)
                {
                    _namedPipeIUManagerClient.Connect(NamedPipeHelper.IUMANAGER_PIPE_NAME);
                }

                if (_namedPipeIUManagerClient.Connected)
                {
                    _namedPipeIUManagerClient.SendMessage(new ASCIIEncoding().GetBytes(errorMessage));
                    _namedPipeIUManagerClient.Disconnect();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.SendInstallFailure", ex);
            }
        }

        private Timer _timer;

        /// <summary>
        /// Stores the patch arguments and arms the gate. It does not start any timer itself; the
        /// timer that is already polling picks the job up on its next tick, about a second later. A
        /// second call before that tick replaces the first call's arguments.
        /// </summary>
        internal void InstallUpdate(string patchFile,Guid productCode, bool isLastPatch,string productInstallLocation,bool updateOfficeFrameworkPlugin)
        {
          
            LogHelper.LogHelperInstance.WriteTraceLog("InstallUpdate", patchFile + productCode.ToString());
            _patchFile = patchFile;
            _productCode = productCode;
            _isLastPatch = isLastPatch;
            _productInstallLocation = productInstallLocation;
            _updateOfficeframeworkplugin = updateOfficeFrameworkPlugin;
            _updateOperationContext = UpdateOperationContext.Install;
            // Resetting this flag lets the handler run the new request even if an earlier one left
            // it set to true.
            _IsInstallInProgress = false;
            _startTimer = true;


        }

        /// <summary>
        /// Queues a patch removal on the same polling timer. It shares _productCode and
        /// _updateOperationContext with InstallUpdate, so whichever of the two methods runs last
        /// decides what the next tick does.
        /// </summary>
        internal void UnInstallUpdate(Guid packageCode,Guid productCode)
        {
            _packageCode = packageCode;
            _productCode = productCode;
            _updateOperationContext = UpdateOperationContext.UnInstall;
            _IsInstallInProgress = false;
            _startTimer = true;


        }

        /// <summary>
        /// Adds each listed certificate file found beside the entry assembly to the LocalMachine
        /// Root store. A file that is missing is only audit-logged, so the method returns true even
        /// when no file was found. Any exception, such as a failure to open the store, is logged
        /// and returns false.
        /// </summary>
        internal bool InstallRootCertificate()
        {
            try
            {
            
                // Created once, then opened and closed again for each certificate file that
                // exists.
                X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);

                //1.Get the path of service application run

                string serviceapp = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

                foreach (var certificateName in certificateList)
                {
                    string filePath = Path.Combine(serviceapp, certificateName);

                    if (File.Exists(filePath))
                    {
                        //2.Load the certificate from the file
                        X509Certificate2 x509cert = new X509Certificate2(filePath);

                        //3.Open certifacte store in write mode

                        store.Open(OpenFlags.ReadWrite);

                        //4. Add certificate to the store

                        if (!store.Certificates.Contains(x509cert))
                        {
                            // Adds the certificate only when the store does not already contain
                            // it, so running this method again does not create duplicates.
                            store.Add(x509cert);
                        }
                        //close the certificate store
                        store.Close();
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("InstallRootCertificate() method", "Error - Root certificate source file missing in installed location");
                    }
                }
                 
            }
            catch (System.Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.InstallRootCertificate", ex);
                return false;
            }
          
            return true; //overall operation is successfull
        }

        /// <summary>
        /// Name of the isolated-storage file that DeletePatchInfoXML removes.
        /// </summary>
        private static string _runtimePatchInfoSerial = "PatchRuntimeInfo.xml";

        /// <summary>
        /// Returns the helper's own result. A thrown exception is logged and turned into false.
        /// </summary>
        public bool DeletePatchInfoXML()
        {
            try
            {
                return IsolatedStorageHelper.DeleteFileFromIsolatedStorage(_runtimePatchInfoSerial);
            }
            catch (System.Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.DeletePatchInfoXML", ex);
                return false;
            }
        }

        /// <summary>
        /// Errors are only logged, so the caller cannot tell whether the write succeeded.
        /// </summary>
        internal void WriteInstallSource(InstallSourceMetaData installSourceInfo)
        {
            try
            {
                InstallSourceHelper.WriteInstallSource(installSourceInfo);
            }
            catch (System.Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.WriteInstallSource", ex);
           
            }
        }

        /// <summary>
        /// Returns null when the helper throws, so a caller must treat null as a failed read.
        /// </summary>
        internal InstallSourceMetaData ReadInstallSource()
        {
            try
            {
                return InstallSourceHelper.ReadInstallSource();
            }
            catch (System.Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.ReadInstallSource", ex);
                return null;
            }
        }

        /// <summary>
        /// Each key is a source file and each value is its destination path. The destination
        /// directory is created first, a source that does not exist is skipped without a message,
        /// and an existing destination is overwritten. Exceptions are not caught here and reach the
        /// caller.
        /// </summary>
        internal void CopyLocalPacakgeToInstallCache(Dictionary<string, string> missingFileList)
        {
            foreach (var file in missingFileList)
            {
                string destinationDirectory = Path.GetDirectoryName(file.Value);
                if (!Directory.Exists(destinationDirectory))
                {
                    Directory.CreateDirectory(destinationDirectory);
                }

                if (File.Exists(file.Key))
                {
                    File.Copy(file.Key, file.Value, true);
                }
            }
        }

        /// <summary>
        /// Passes straight through to CommonBootStrapperManager.
        /// </summary>
        internal Products ReadProductXML(string productName)
        {
            return CommonBootStrapperManager.GetProductXML(productName);
        }

        internal void SaveProductXMLToSetupLocation(Products productData, string productName, string destinationPath)
        {
            CommonBootStrapperManager.SaveProductXMLToSetupLocation(productData, productName, destinationPath);
        }

        internal Products GetMultiProductXMLs(List<string> fullXMLFilePaths)
        {
            return CommonBootStrapperManager.GetMultiProductXMLs(fullXMLFilePaths);
        }

        /// <summary>
        /// Merges the listed XML files into one Products object and saves it under productName at
        /// destinationPath, the same two steps as GetMultiProductXMLs followed by
        /// SaveProductXMLToSetupLocation.
        /// </summary>
        internal void SaveMultiProductXMLs(List<string> fullXMLFilePaths, string productName, string destinationPath)
        {
            Products multiProductData = CommonBootStrapperManager.GetMultiProductXMLs(fullXMLFilePaths);

            CommonBootStrapperManager.SaveProductXMLToSetupLocation(multiProductData, productName, destinationPath);
        }

        /// <summary>
        /// Passes straight through to RegistryHelper; nothing is checked first and no exception is
        /// caught.
        /// </summary>
        internal void WriteToRegistry(string subkey, string value)
        {
            RegistryHelper.WriteToRegistry(subkey, value);
        }

        internal void DeleteFromRegistry(string subkey)
        {
            RegistryHelper.DeleteFromRegistry(subkey);
        }

        /// <summary>
        /// Only the service name and machine name are passed on to ServiceControllerExtn.
        /// </summary>
        internal bool StartService(string serviceName, string machineName, string userName, string passWord)
        {
            return ServiceControllerExtn.StartService(serviceName, machineName);
        }

        internal bool StopService(string serviceName, string machineName, string userName, string passWord)
        {
            return ServiceControllerExtn.StopService(serviceName, machineName);
        }

        internal bool RestartService(string serviceName, string machineName)
        {
            return ServiceControllerExtn.RestartService(serviceName, machineName);
        }

        /// <summary>
        /// Deletes the file only when CheckValidProcess accepts the caller's context. Otherwise it
        /// logs "Invalid host" and returns false without touching the file.
        /// </summary>
        internal bool DeleteFileWithPrivilege(IsolatedStorageHelper.FileTypeEnum fileType, string fileNameorPath, Shared.Helper.EnvironmentContext context)
        {
            bool isValidProcess = CheckValidProcess(context);
            if (isValidProcess)
            {
                return IsolatedStorageHelper.DeleteFileWithPrivilege(fileType, fileNameorPath);
            }
            else
            {
                LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.DeleteFileWithPrivilege", "Invalid host");
                return false;
            }
        }


        /// <summary>
        /// Set while Uninstalltimer is working, so a tick that fires during that time re-arms the
        /// timer instead of starting a second uninstall.
        /// </summary>
        private static bool _uninstallIsrunning = false;
        /// <summary>
        /// Creates the timer on the first call and reuses it afterwards. The product code is kept
        /// in a static field, so a second call before the tick replaces the code, and only the
        /// latest product is uninstalled.
        /// </summary>
        internal void UnInstallMSI(string productCode)
        {
            if (_uninstallMsitimer == null)
            {
                _uninstallMsitimer = new Timer();
                _uninstallMsitimer.AutoReset = false;
                _uninstallMsitimer.Interval = 1000;
                _uninstallMsitimer.Elapsed += new ElapsedEventHandler(Uninstalltimer);

            }
            _uninstallProductCode = productCode;
            _uninstallMsitimer.Start();
        }

        private
            Timer _uninstallMsitimer;


        /// <summary>
        /// Uninstalls the stored product silently and sends "FourceUpgradeMSI:True" or
        /// "FourceUpgradeMSI:False" over the pipe. If an uninstall is already running, it checks
        /// again one second later.
        /// </summary>
        private void Uninstalltimer(object sender, ElapsedEventArgs e)
        {
            _uninstallMsitimer.Stop();

            if (_uninstallIsrunning)
            {
                _uninstallMsitimer.Start();
                return;
            }

            _uninstallIsrunning = true;
            bool isUninstallSuccess = false;
            try
            {

                // An empty code means there is nothing to do. A successful pass clears the code,
                // so a stray later tick does nothing.
                if (!string.IsNullOrEmpty(_uninstallProductCode))
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.Uninstalltimer:Uninstall start", _uninstallProductCode);
                    if (msiexec == null)
                    {
                        msiexec = new MsiExecHelper();
                    }

                    // new Guid throws FormatException on text that is not a GUID. The catch below
                    // logs it, no pipe message is sent, and the code is not cleared.
                    isUninstallSuccess = msiexec.UninstallProductinSilent(new Guid(_uninstallProductCode));

                    LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.Uninstalltimer:Uninstall end", _uninstallProductCode);

                    if (!_namedPipeIUManagerClient.Connected)
                    {
                        _namedPipeIUManagerClient.Connect(NamedPipeHelper.IUMANAGER_PIPE_NAME);
                    }


                    if (_namedPipeIUManagerClient.Connected)
                    {
                        string message = string.Empty;
                        ASCIIEncoding asen = new ASCIIEncoding();
                        

                        if (isUninstallSuccess)
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.Uninstalltimer:Uninstall Success", _uninstallProductCode);

                        }
                        else
                        {
                            LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.Uninstalltimer:Uninstall fail", _uninstallProductCode);

                        }
                        // bool.ToString gives "True" or "False", so the message is for example
                        // "FourceUpgradeMSI:True".
                        message = "FourceUpgradeMSI:" + isUninstallSuccess.ToString();


                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.Uninstalltimer", string.Format("Send Message to Client  : Uninstall Status ", _uninstallProductCode, isUninstallSuccess.ToString()));

                        _namedPipeIUManagerClient.SendMessage(asen.GetBytes(message));

                        // Disconnect from server and close handle
                        _namedPipeIUManagerClient.Disconnect();


                    }

                    _uninstallProductCode = string.Empty;
                    // The finally block clears this flag as well, so it is also reset on the
                    // exception path.
                    _uninstallIsrunning = false;
                    _uninstallMsitimer.Stop();
                }
                else
                {
                    _uninstallMsitimer.Stop();
                }

            }
            catch(Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.UnInstallMSI", ex.ToString());
            }
            finally
            {
                _uninstallIsrunning = false;
            }
        }


        static string _uninstallProductCode = string.Empty;

        /// <summary>
        /// Schedules a launch only when three checks pass: the caller's process is accepted, the
        /// path has a file name, and that name in lower case is in ValidExeNames. Only the
        /// file-name part is matched, so "D:\x\Setup.EXE" matches "setup.exe". A failed check is
        /// logged and nothing runs.
        /// </summary>
        internal void RunApllication(string path, string argument, EnvironmentContext context)
        {

            bool isValidProcess = CheckValidProcess(context);
            if (isValidProcess)
            {
                string fileName = Path.GetFileName(path);

                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    // Rebuilds the allowed list on every call by splitting the constant on ';'.
                    List<string> validExefileNames = ValidExeNames.Split(';').ToList();

                    if (validExefileNames.Contains(fileName.ToLowerInvariant()))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.RunApllication: Start - Path :", path + " argument : " + argument);

                        if (_runapplicationtimer == null)
                        {
                            _runapplicationtimer = new Timer();
                            _runapplicationtimer.AutoReset = false;
                            _runapplicationtimer.Interval = 1000;
                            _runapplicationtimer.Elapsed += new ElapsedEventHandler(RunApllicationTimer);

                        }
                        // Stored in static fields that the timer handler reads. A second call
                        // before the tick replaces the path and the arguments.
                        _currentrunningappPath = path;
                        _currentrunningargs = argument;
                        _runapplicationtimer.Start();
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.RunApllication", "Invalid file name" + fileName);
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.RunApllication", "file name is empty" + fileName);
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.RunApllication", "Invalid host");
            }
        }
        private static bool _runapplicationIsrunning = false;
        private static string _currentrunningappPath = string.Empty;
        private static string _currentrunningargs = string.Empty;
        private Timer _runapplicationtimer;

        /// <summary>
        /// Starts the stored executable with its own directory as the working directory, waits for
        /// it to exit, and reports "ForceUpgradeRunApp:&lt;exit code&gt;" over the pipe. The pipe
        /// step sits outside the try block, so it runs even when the launch fails.
        /// </summary>
        private void RunApllicationTimer(object sender, ElapsedEventArgs e)
        {
            _runapplicationtimer.Stop();

            if (_runapplicationIsrunning)
            {
                _runapplicationtimer.Start();
                return;
            }

            _runapplicationIsrunning = true;
            // Remains 1 when the process cannot be started or throws, so the client receives
            // "ForceUpgradeRunApp:1".
            int exitCode = 1;

            try
            {
                Process appProcess = new Process();
                LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.RunApllicationTimer : Filename ", _currentrunningappPath);
                appProcess.StartInfo.FileName = _currentrunningappPath;
                appProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(_currentrunningappPath);
                LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.RunApllicationTimer : Arguments ", _currentrunningargs);
                appProcess.StartInfo.Arguments = _currentrunningargs;

                appProcess.Start();

                // Blocks this timer thread until the child process exits. The running flag stays
                // set the whole time, so a new request keeps retrying every second until this one
                // finishes.
                appProcess.WaitForExit();
                exitCode = appProcess.ExitCode;

                // Exit code 3010 is the one value that sets the machine-level reboot-required
                // variable. The pipe still reports the number itself, "ForceUpgradeRunApp:3010".
                if (exitCode == 3010)
                {
                    Environment.SetEnvironmentVariable("MELRILIX-REBOOT-REQUIRED", "true", EnvironmentVariableTarget.Machine);
                }

                LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.RunApllicationTimer : Status ", exitCode.ToString());
            }
            catch (System.ComponentModel.Win32Exception winex)
            {
                exitCode = 1;
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.RunApllication", winex.ToString());
            }
            catch (Exception ex)
            {
                exitCode = 1;
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.RunApllication", ex.ToString());
            }

            if (!_namedPipeIUManagerClient.Connected)
            {
                _namedPipeIUManagerClient.Connect(NamedPipeHelper.IUMANAGER_PIPE_NAME);
            }


            if (_namedPipeIUManagerClient.Connected)
            {
                string message = string.Empty;
                ASCIIEncoding asen = new ASCIIEncoding();

                                                               
                message = "ForceUpgradeRunApp:" + exitCode.ToString();


                LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.RunApllicationTimer", string.Format("Send Message to Client  : Uninstall Status ", _currentrunningappPath, exitCode.ToString()));

                _namedPipeIUManagerClient.SendMessage(asen.GetBytes(message));

                // Disconnect from server and close handle
                _namedPipeIUManagerClient.Disconnect();
            }

            _runapplicationIsrunning = false;
            _runapplicationtimer.Stop();

        }

        /// <summary>
        /// Unlike RunApllication, this starts the process at once on the caller's thread. It does
        /// not wait for the process, does not report over the pipe, and does not use ValidExeNames.
        /// The suffix tests are case-sensitive, so "C:\x\DSPSetup.exe" passes while
        /// "C:\x\Setup.EXE" is rejected.
        /// </summary>
        internal void RunIUmanagerApllication(string path, string argument, EnvironmentContext context)
        {
            bool isValidProcess = CheckValidProcess(context);
            if (isValidProcess)
            {
                string fileName = Path.GetFileName(path);
                // A null path becomes an empty string and falls into the "Invalid file name"
                // branch. Trailing whitespace is trimmed before the suffix test; the untrimmed
                // fileName is used only in log text.
                string filePath = path?.TrimEnd() ?? string.Empty;
                if (!string.IsNullOrWhiteSpace(filePath))
                {

                    if (filePath.EndsWith("ClientSetup.exe", StringComparison.InvariantCulture) || filePath.EndsWith("ClientSetup.exe", StringComparison.InvariantCulture) || filePath.EndsWith("setup.exe", StringComparison.InvariantCulture) || filePath.EndsWith("DSPSetup.exe", StringComparison.InvariantCulture))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.RunIUmanagerApllication: Start - Path :", path + " argument : " + argument);
                        Process appProcess = new Process();
                        appProcess.StartInfo.FileName = filePath;
                        appProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(filePath);
                        appProcess.StartInfo.Arguments = argument;
                        appProcess.Start();
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.RunIUmanagerApllication", "Invalid file name" + fileName);
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.RunIUmanagerApllication", "Invalid file name" + fileName);
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.RunIUmanagerApllication", "Invalid host");
            }
        }

        /// <summary>
        /// Returns false without calling the launcher when the caller's process is rejected.
        /// Otherwise it returns whatever PODConfigurationLauncher.UpdatePod reports.
        /// </summary>
        internal bool UpdatePod(List<string> filePathList, string token, string newValue, bool isRepair, AvailablePodsData availablePods, EnvironmentContext context)
        {
            bool isPodUpdated = false;

            LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.UpdatePod:", " Start - update pod :");

            bool isValidProcess = CheckValidProcess(context);
            if (isValidProcess)
            {
                LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.UpdatePod:", " Start - update pod : Process valid");

                isPodUpdated = PODConfigurationLauncher.UpdatePod(filePathList, token, newValue, availablePods, isRepair);

                LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.UpdatePod:", " End - update pod ");

                if (isPodUpdated)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.UpdatePod:", "Update pod successfully");
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.UpdatePod:", "Update pod filed");
                }
            }

            LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.UpdatePod:", "isPodUpdated" + isPodUpdated.ToString());

            return isPodUpdated;
        }

        /// <summary>
        /// Creates the timer lazily and stores the dictionary by reference: no copy is made, so the
        /// handler later clears the caller's own dictionary.
        /// </summary>
        internal void RepairProducts(Dictionary<string, Guid> repairProductList)
        {

            LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.RepairProducts:Repair start", "Repair");

            if (repairTimer == null)
            {
                repairTimer = new Timer();
                repairTimer.AutoReset = false;
                repairTimer.Interval = 1000;
                repairTimer.Elapsed += new ElapsedEventHandler(ReapirTimer);

            }
            _repairProductList = repairProductList;
            repairTimer.Start();

        }
        private static bool repairIsrunning = false;
        private static Dictionary<string, Guid> _repairProductList;
        private Timer repairTimer;
        /// <summary>
        /// Repairs each product in order and stops at the first failure. It then reports
        /// "ForceUpgradeRunApp:0" when the last repair attempted succeeded and
        /// "ForceUpgradeRunApp:1" when it failed. If a repair is already running, the tick re-arms
        /// the timer and checks again one second later.
        /// </summary>
        private void ReapirTimer(object sender, ElapsedEventArgs e)
        {
            repairTimer.Stop();

            if (repairIsrunning)
            {
                repairTimer.Start();
                return;
            }

            repairIsrunning = true;
            bool isRepairSuccess = false;
            try
            {
                // A null dictionary throws here, and the catch below logs it. An empty dictionary
                // just stops the timer without sending anything.
                if(_repairProductList.Count > 0)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.Repairtimer:Repair start", "Repair");
                    if (msiexec == null)
                    {
                        msiexec = new MsiExecHelper();
                    }

                    foreach (var product in _repairProductList)
                    {

                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.Repairtimer:Repair Product start", product.Key);

                        // Each pass overwrites the result, so after the loop it describes the last
                        // product tried, which is the failed one when the loop breaks early.
                        isRepairSuccess = msiexec.RepairProduct(product.Key, product.Value);

                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.Repairtimer:Repair Product end", product.Key);

                        if (!isRepairSuccess)
                        {
                            break;
                        }                        
                    }

                    if (!_namedPipeIUManagerClient.Connected)
                    {
                        _namedPipeIUManagerClient.Connect(NamedPipeHelper.IUMANAGER_PIPE_NAME);
                    }


                    if (_namedPipeIUManagerClient.Connected)
                    {
                        string message = string.Empty;
                        ASCIIEncoding asen = new ASCIIEncoding();
                        int exitCode = 0;

                        if (isRepairSuccess)
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.Repairtimer:Repair Success", "Repair completed");
                        }
                        else
                        {
                            exitCode = 1;
                            LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.Repairtimer:Repair fail", "Repair failed");

                        }
                        message = "ForceUpgradeRunApp:" + exitCode.ToString();

                        
                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.repairTimer", string.Format("Send Message to Client  : reapir Status ", isRepairSuccess.ToString()));

                        _namedPipeIUManagerClient.SendMessage(asen.GetBytes(message));

                        // Disconnect from server and close handle
                        _namedPipeIUManagerClient.Disconnect();


                    }
                    // Clearing the dictionary makes later ticks take the empty branch, so the same
                    // list is not repaired twice.
                    _repairProductList.Clear();
                    repairIsrunning = false;
                    repairTimer.Stop();
                }


                else
                {
                    repairTimer.Stop();
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.Repair", ex.ToString());
            }
            finally
            {
                repairIsrunning = false;
            }

        }

        /// <summary>
        /// Passes straight through to IsolatedStorageHelper.
        /// </summary>
        internal ProductDataList GetProductDataFromIsolatedStorage(string fileName)
        {
            return IsolatedStorageHelper.GetProductDataFromIsolatedStorage(fileName);
        }

        internal bool SaveProductDataInfoIsolatedStorage(string fileName, ProductDataList productdataList)
        {
            return IsolatedStorageHelper.SaveProductDataInfoIsolatedStorage(fileName, productdataList);
        }

        /// <summary>
        /// Passes straight through to PreferenceManager.SavePreferences.
        /// </summary>
        internal bool SavePreferences(PreferenceManager preferences)
        {
            return PreferenceManager.SavePreferences(preferences);
        }

        /// <summary>
        /// Does nothing when the source folder does not exist, and creates the destination when it
        /// is missing. Errors are logged by message only and never reach the caller.
        /// </summary>
        internal void CopyFolder(string sourceFolder, string destinationFolder)
        {
            try
            {
                if (Directory.Exists(sourceFolder))
                {
                    if (!Directory.Exists(destinationFolder))
                    {
                        Directory.CreateDirectory(destinationFolder);
                    }

                    Utils.Copy(sourceFolder, destinationFolder);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager :CopyFolder", ex.Message);
            }
        }

        /// <summary>
        /// Returns true as soon as the work is scheduled, so the result does not describe the
        /// uninstall itself. Each call clears unInstallPatchCompleted, so the next tick runs the
        /// removal again.
        /// </summary>
        internal bool UninstallPatch(string patchGuid, string productGuid, string productName)
        {

            if (uninstallPatchTimer == null)
            {
                uninstallPatchTimer = new Timer();
                uninstallPatchTimer.AutoReset = false;
                uninstallPatchTimer.Interval = 1000;
                uninstallPatchTimer.Elapsed += new ElapsedEventHandler(UninstallPatchtimer);

            }
            unInstallPatchGuid = patchGuid;
            unInstallProductGuid = productGuid;
            unInstallProductName = productName;
            unInstallPatchCompleted = false;
            uninstallPatchTimer.Start();


            return true;
        }
        static string unInstallPatchGuid;
        static string unInstallProductGuid;
        static string unInstallProductName;

        private Timer uninstallPatchTimer;

        private static bool unInstallPatchRunning = false;

        private static bool unInstallPatchCompleted = false;
        /// <summary>
        /// Runs the MSI patch removal synchronously on the timer thread. The completed flag becomes
        /// true only when the call returns without throwing, whatever that call returns.
        /// </summary>
        private void RunUnInstallPatch(string patchGuid, string productGuid, string productName)
        {

            unInstallPatchRunning = true;

            MsiExecHelper msiexec = new MsiExecHelper();

            try
            {
                msiexec.UninstallPatch(new Guid(patchGuid), new Guid(productGuid), productName);

                unInstallPatchCompleted = true;
            }
            finally
            {
                unInstallPatchRunning = false;
            }
        }

        /// <summary>
        /// Works in two steps. The first tick runs the removal and re-arms the timer. The next tick
        /// sees the completed flag, sends "ForceUpgradeRunApp:0" over the pipe, and does not
        /// re-arm, which ends the cycle.
        /// </summary>
        private void UninstallPatchtimer(object sender, ElapsedEventArgs e)
        {
            uninstallPatchTimer.Stop();
            if (unInstallPatchRunning)
            {
                uninstallPatchTimer.Start();
                return;
            }

            if (unInstallPatchCompleted)
            {
                if (!_namedPipeIUManagerClient.Connected)
                {
                    _namedPipeIUManagerClient.Connect(NamedPipeHelper.IUMANAGER_PIPE_NAME);
                }


                if (_namedPipeIUManagerClient.Connected)
                {
                    string message = string.Empty;
                    ASCIIEncoding asen = new ASCIIEncoding();

                    int exitCode = 0;

                    message = "ForceUpgradeRunApp:" + exitCode.ToString();

                    LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.RunApllicationTimer", string.Format("Send Message to Client ", "UninstallPatchtimer "));

                    _namedPipeIUManagerClient.SendMessage(asen.GetBytes(message));

                    // Disconnect from server and close handle
                    _namedPipeIUManagerClient.Disconnect();
                }
            }
            else
            {
                RunUnInstallPatch(unInstallPatchGuid, unInstallProductGuid, unInstallProductName);
                uninstallPatchTimer.Start();
            }
        }

        /// <summary>
        /// Copies the machine-level variable named by Variable_Name into the one named by
        /// SAAS_PRODUCT_INSTALLED_Variable_Name, or deletes that second variable when isReset is
        /// true, since setting a variable to null removes it. If the source variable is not set,
        /// the copy is null and also deletes the target. Any error is logged and returns false.
        /// </summary>
        internal bool SetProductInstallEnvironmentKey(bool isReset)
        {
            bool status = true;
            try
            {
                string installvariablevalue = Environment.GetEnvironmentVariable(Variable_Name, EnvironmentVariableTarget.Machine);
                if (isReset)
                {
                    Environment.SetEnvironmentVariable(SAAS_PRODUCT_INSTALLED_Variable_Name, null, EnvironmentVariableTarget.Machine);
                }
                else
                {
                    Environment.SetEnvironmentVariable(SAAS_PRODUCT_INSTALLED_Variable_Name, installvariablevalue, EnvironmentVariableTarget.Machine);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager -SetProductInstallEnvironmentKey", ex);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Returns false only when the helper throws; the exception is logged.
        /// </summary>
        internal bool SaveAvailablePodsData(AvailablePodsData availablePods)
        {
            bool status = true;
            try
            {
                AvailablePodHelper.WriteAvailablePodsData(availablePods);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager -SaveAvailablePodsData", ex);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Lower-case, ';'-separated file names that RunApllication compares against the
        /// lower-cased file name of the requested path.
        /// </summary>
        private static string ValidExeNames = "melrilix.pfx.ngdeploy.upgradexmlmanager.exe;tax.exe;document.exe;practice.exe;workstream.exe;datascan.exe;setup.exe;officeframework.exe;dspsetup.exe";

        /// <summary>
        /// Name of the machine-level variable that SetProductInstallEnvironmentKey reads.
        /// </summary>
        private const string Variable_Name = "MELRILIX_INSTALL_ENVIRONMENTKEY";
        /// <summary>
        /// Name of the machine-level variable that SetProductInstallEnvironmentKey writes or
        /// deletes.
        /// </summary>
        private const string SAAS_PRODUCT_INSTALLED_Variable_Name = "MELRILIX_PRODUCT_INSTALLED_ENVIRONMENTKEY";

        private const string Update_Variable_Name = "MELRILIX_INSTALLTYPE _UPDATE";

        private const string MELRILIX_AVAILABLE_PODS = "MELRILIX_Current_POD";

        /// <summary>
        /// Each key is one source file and its list holds every destination to copy it to.
        /// Destination directories are created even when the source is missing, in which case no
        /// copy happens. Existing files are overwritten, and exceptions reach the caller.
        /// </summary>
        internal void CopyProxyOverrideFiles(Dictionary<string, List<string>> copyFileList)
        {
            LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.CopyProxyOverrideFiles  start", copyFileList.Count.ToString());

            foreach (var file in copyFileList)
            {
                foreach (var item in file.Value)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.CopyProxyOverrideFiles  filename", item);

                    string directoryName = Path.GetDirectoryName(item);

                    LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.CopyProxyOverrideFiles  directory", directoryName);


                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.CopyProxyOverrideFiles  copyfile.Key", file.Key);

                    if (File.Exists(file.Key))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.CopyProxyOverrideFiles  copy source file", file.Key);
                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.CopyProxyOverrideFiles  copy desitination file", item);

                        File.Copy(file.Key, item, true);
                    }
                }
            }
        }

        /// <summary>
        /// Kills every running process whose name starts with "msiexec", ignoring case, so
        /// "MsiExec" matches too. The first Win32Exception or InvalidOperationException ends the
        /// loop and returns false, leaving later processes untouched. Other exception types reach
        /// the caller.
        /// </summary>
        internal bool StopInstallProcess()
        {
            bool status = true;
            try
            {
                Process[] processes = Process.GetProcesses();

                foreach (Process process in processes)
                {
                    if (process.ProcessName.StartsWith("msiexec", StringComparison.OrdinalIgnoreCase))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.StopInstallProcess", "Msi process start killing");
                        process.Kill();
                        LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.StopInstallProcess", "Msi process end killing");
                    }
                }


            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.StopInstallProcess.Win32Exception", ex);
                status = false;
            }

            catch (System.InvalidOperationException invalidEx)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateManager.StopInstallProcess.InvalidOperationException", invalidEx);
                status = false;
            }

            return status;

        }

        #region private Methods

        /// <summary>
        /// Static reply text written by _timer_Elapsed and then sent over the pipe.
        /// </summary>
        private static string message = string.Empty;

        /// <summary>
        /// Set by InstallUpdate and passed as the last argument to InstallPatch.
        /// </summary>
        private bool _updateOfficeframeworkplugin;

        /// <summary>
        /// Created on first use and shared by the uninstall and repair handlers. The install path
        /// and RunUnInstallPatch create their own local MsiExecHelper instead.
        /// </summary>
        private MsiExecHelper msiexec;

        /// <summary>
        /// Accepts only a non-null context whose ProcessName equals one of the two names exactly,
        /// with case counted. A null context or an empty name returns false without logging.
        /// </summary>
        private bool CheckValidProcess(EnvironmentContext context)
        {
            bool isValidProcess = false;
            if (context != null && !string.IsNullOrEmpty(context.ProcessName))
            {
                LogHelper.LogHelperInstance.WriteTraceLog("UpdateManager.CheckValidProcess", context.ProcessName);
                if (context.ProcessName == "Melrilix.Pfx.NGDeploy.Client.ClientAgent" || context.ProcessName == "MELRILIX.CommonUIFramework.Shell")
                {
                    isValidProcess = true;
                }
            }
            return isValidProcess;
        }

        #endregion
        /// <summary>
        /// Kept by _updateOperationContext. It is set to None after each install or uninstall so
        /// the same operation cannot run twice.
        /// </summary>
        private enum UpdateOperationContext : int
        {
            Install,
            UnInstall,
            None
        }
    }
}
