/*
 * Wraps calls to the OP repository services and drives the remote-office repository sync. Getting
 * and setting the root path go through a disposable repository client. Each local-repository call
 * builds a duplex client around a CallbackHandler that does nothing. Most methods log failures and
 * return a default value instead of throwing. ProcessRemoteOfficeRepositorySync ties these
 * together: it reads the saved preferences and queries the service. It may hold the office in
 * admin maintenance while a copy dialog runs; otherwise it hands off to pending maintenance task
 * processing.
 */
#region Using directives

using System;
using System.Linq;
using System.ServiceModel;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface;
using ClientCoreServiceProxy = Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface.ClientCoreServiceProxy;
using UpdateWcfServiceProxy = Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface.UpdateWcfServiceProxy;

#endregion

namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon
{
    /// <summary>
    /// Helper class to get the central path from OP service
    /// </summary>
    public static class OPServerHelper
    {
        /// <summary>
        /// Closes the client explicitly before returning the path, and Dispose runs when the using
        /// block ends. Any failure yields an empty string, so callers cannot tell an error from an
        /// empty configured path.
        /// </summary>
        public static string GetRepositoryRootPath()
        {
            try
            {
                using (RepositoryServiceProxy.RepositoryManagerServiceClient repositoryManagerServiceClient = new RepositoryServiceProxy.RepositoryManagerServiceClient())
                {
                    string repositoryPath = repositoryManagerServiceClient.GetRepositoryRootPath();
                    repositoryManagerServiceClient.Close();
                    return repositoryPath;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("OPServerHelper.GetRepositoryRootPath", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns true only when both the service call and Close complete; any exception is logged
        /// and turned into false.
        /// </summary>
        public static bool SetRepositoryRootPath(string repositoryRootPath)
        {
            try
            {
                using (RepositoryServiceProxy.RepositoryManagerServiceClient repositoryManagerServiceClient = new RepositoryServiceProxy.RepositoryManagerServiceClient())
                {
                    repositoryManagerServiceClient.SetRepositoryRootPath(repositoryRootPath);
                    repositoryManagerServiceClient.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("OPServerHelper.SetRepositoryRootPath", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns null when the call fails, and ProcessRemoteOfficeRepositorySync treats that like
        /// a repository that is not configured.
        /// </summary>
        public static OfficeLocalRepositoryInfo GetRemoteOfficeRepositoryRootPath()
        {
            OfficeLocalRepositoryInfo remoteOfficeRepositoryInfo = null;
            try
            {
                return new CommonServices.LocalRepositoryServiceProxy.LocalRepositoryServiceClient(new InstanceContext(new CallbackHandler())).GetCurrentOfficeLocalRepositoryInfo(Guid.Empty);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("OPServerHelper.GetRepositoryRootPath", ex);
                return remoteOfficeRepositoryInfo;
            }

        }

        /// <summary>
        /// Returns false either when the service reports false or when the call throws.
        /// </summary>
        public static bool DeleteRemoteOfficeRepositoryLocation(OfficeLocalRepositoryInfo remoteOfficeRepositoryInfo)
        {
            bool retVal = false;
            try
            {
                retVal = new CommonServices.LocalRepositoryServiceProxy.LocalRepositoryServiceClient(new InstanceContext(new CallbackHandler())).DeleteCurrentOfficeLocalRepository(remoteOfficeRepositoryInfo);
                return retVal;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("OPServerHelper.GetRepositoryRootPath", ex);
                return retVal;
            }
        }

        /// <summary>
        /// Returns true when there is nothing to sync or the sync has finished. It returns false
        /// only when the sync is still pending after the dialog, or when an exception occurs before
        /// syncStatus is set to true.
        /// </summary>
        public static bool ProcessRemoteOfficeRepositorySync()
        {
            bool syncStatus = false;
            OfficeLocalRepositoryInfo remoteOfficeRepositoryInfo = null;
            try
            {
                OPPreferencesData opPrefData = OPServerPreferenceManger.GetPreferencesData();

                // When the saved preferences say no local repository is configured, the else
                // branch skips every repository call and only runs pending maintenance.
                if (opPrefData.IsLocalRepositoryConfigured)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("ProcessRemoteOfficeRepositorySync", "Remote office has configured its own local repository");
                    remoteOfficeRepositoryInfo = GetRemoteOfficeRepositoryRootPath();

                    // A null result, or a repository the service reports as not configured, counts
                    // as success without syncing.
                    if (remoteOfficeRepositoryInfo != null && remoteOfficeRepositoryInfo.IsLocalRepositoryConfigured)
                    {
                        if (remoteOfficeRepositoryInfo.IsSyncPending)
                        {
                            // Admin activity maintenance is entered before the copy dialog. It is
                            // exited with the same info object, and only on the success path
                            // below.
                            OfficeMaintenanceInfo maintenanceApplicationInfo = new OfficeMaintenanceInfo();
                            maintenanceApplicationInfo.IsCentralOffice = false;

                            CommonServices.UpdateMonitorService updateClient = new CommonServices.UpdateMonitorService();
                            updateClient.EnterAdminActivityMaintenance(maintenanceApplicationInfo);

                            NewRepositoryCopy repo = new NewRepositoryCopy(string.Empty, remoteOfficeRepositoryInfo.LocalRepositoryRootPath);
                            // ShowDialog blocks until the copy window closes, so the second lookup
                            // below sees the state the copy left behind.
                            repo.ShowDialog();

                            remoteOfficeRepositoryInfo = GetRemoteOfficeRepositoryRootPath();

                            // If the second lookup returns null, this dereference throws and the
                            // catch returns false.
                            if (!remoteOfficeRepositoryInfo.IsSyncPending)
                            {
                                syncStatus = true;
                                // The preferences are saved locally with the service's root path
                                // before maintenance is exited.
                                opPrefData.IsLocalRepositoryConfigured = true;
                                opPrefData.RepositoryLocation = remoteOfficeRepositoryInfo.LocalRepositoryRootPath;
                                OPServerPreferenceManger.SavePreferencesDataToLocal(opPrefData);
                                updateClient.ExitAdminActivityMaintenance(maintenanceApplicationInfo);
                            }
                            else
                            {
                                syncStatus = false;// some error occured while sync up
                            }
                        }
                        else
                        {
                            syncStatus = true;
                        }

                    }
                    else
                    {
                        syncStatus = true;
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("ProcessRemoteOfficeRepositorySync", "Remote office has not configured its own repository");
                    syncStatus = true;
                    // Runs after syncStatus is set to true; that method swallows its own failures,
                    // so the result stays true whatever it does.
                    ProcessPendingMaintenanceTask();
                   
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ProcessRemoteOfficeRepositorySync", ex.ToString());
            }

            return syncStatus;
        }

        /// <summary>
        /// Builds a non-central context, loads the maintenance helper from the directory of the
        /// executing assembly, and processes the pending task for the
        /// RepositoryChangeMaintenanceTask name. A false result is raised as an exception, but the
        /// empty catch takes it, so no failure reaches the caller. The finally block closes the
        /// core service client whenever a context was created.
        /// </summary>
        private static void ProcessPendingMaintenanceTask()
        {
            MaintenanceTaskContext context = null;
            string logData = "RepositoryChangeMaintenanceTask";
            try
            {
                LogHelper.LogHelperInstance.WriteAuditLog("ProcessPendingMaintenanceTask", "Method Beginning");

                context = CreateMaintenanceTaskContext(false);
                string executingPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                var commonTaskHandler = MaintenanceTaskHelper.GetMaintenanceTaskHelper(context, executingPath);
                bool retVal = commonTaskHandler.ProcessCurrentOfficePendingMaintenanceTask(logData);
                LogHelper.LogHelperInstance.WriteAuditLog("ProcessPendingMaintenanceTask", "ProcessCurrentOfficePendingMaintenanceTask method call completed");
                if (!retVal)
                {
                    throw new ApplicationException("Pending Task Handling Failed.");
                }
            }
            catch
            {

            }
            finally
            {
                if (context != null)
                {
                    context.ClientCoreServiceProxy.Close();
                }
            }
        }

        /// <summary>
        /// Unlike the processing path, this one uses a central context and catches nothing. A
        /// missing handler for the RepositoryChangeMaintenanceTask name throws ApplicationException
        /// to the caller, and exceptions from the helper or the registration propagate too. The
        /// handler's LogText is traced only when registration returns true.
        /// </summary>
        public static void RegisterPendingMaintenanceTask()
        {
            string methodName = "RegisterPendingMaintenanceTask";
            string logData = "RepositoryChangeMaintenanceTask";
            bool retVal = false;
            LogHelper.LogHelperInstance.WriteTraceLog(methodName, string.Format("Sending the path {0}", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)));
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            IMaintenanceTaskHandler commonTaskHandler = MaintenanceTaskHelper.GetMaintenanceTaskHelper(CreateMaintenanceTaskContext(true), path).GetCurrentMaintenanceTaskHandler(logData);
            if (commonTaskHandler != null)
            {
                retVal = commonTaskHandler.RegisterPendingMaintenanceTask();
            }
            else
            {
                throw new ApplicationException(string.Format("{0} is not the one expected. So ignoring...", logData));
            }
            if (retVal)
            {
                LogHelper.LogHelperInstance.WriteTraceLog(methodName, commonTaskHandler.LogText);
            }
        }

        /// <summary>
        /// Each call creates fresh core and update service clients. IsConfigured is always set to
        /// true; only IsCentral varies.
        /// </summary>
        private static MaintenanceTaskContext CreateMaintenanceTaskContext(bool isCentral)
        {
            return new MaintenanceTaskContext()
            {
                IsCentral = isCentral,
                ClientCoreServiceProxy = new ClientCoreServiceProxy.ClientCoreServiceClient(),
                UpdateWcfServiceClient = new UpdateWcfServiceProxy.UpdateWcfServiceClient(),
                IsConfigured = true
            };
        }

        /// <summary>
        /// Failures are logged and not rethrown, so the caller gets no signal when the flags were
        /// not set.
        /// </summary>
        public static void SetAllRemoteOfficesPendingSyncFlag()
        {
            try
            {
                new CommonServices.LocalRepositoryServiceProxy.LocalRepositoryServiceClient(new InstanceContext(new CallbackHandler())).SetAllRemoteOfficesPendingSyncFlag();
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("OPServerHelper-SetAllRemoteOfficesPendingSyncFlag()", ex.ToString());
            }
        }

        /// <summary>
        /// Returns false both when the user lacks privileges and when the call fails, because the
        /// catch leaves retVal unchanged.
        /// </summary>
        public static bool CheckRepositoryPrivilege(string repositoryPath)
        {
            bool retVal = false;
            try
            {
                retVal = new CommonServices.LocalRepositoryServiceProxy.LocalRepositoryServiceClient(new InstanceContext(new CallbackHandler())).CheckIfUserHasPrivileges(repositoryPath);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("OPServerHelper-SetAllRemoteOfficesPendingSyncFlag()", ex.ToString());
            }
            return retVal;
        }
    }

    /// <summary>
    /// Supplies the callback object that the duplex local-repository clients need in their
    /// InstanceContext; progress notifications are received and ignored.
    /// </summary>
    class CallbackHandler : CommonServices.LocalRepositoryServiceProxy.ILocalRepositoryServiceCallback
    {
        public CallbackHandler()
        {

        }

        public void NotifyProgessToClient(Melrilix.Pfx.NGDeploy.Shared.Helper.MissingReleasesSyncStatus CallBackStatus)
        {
        }
    }
}
