/*
 * Finds maintenance task handlers by loading the assemblies in a "MaintenanceTaskHandlers"
 * subfolder through MEF, keeps them in one process-wide instance, and runs the ones the server
 * reports as pending for the current office. Callers get the instance from
 * GetMaintenanceTaskHelper, which builds it on first use and hands one MaintenanceTaskContext to
 * the helper and every handler before anything else runs. The processing methods then ask the
 * client core service proxy in that context for the office's pending tasks. They attach the
 * matching record to each handler and call Execute only where a record exists and the context is
 * not central.
 */
using Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface;
using Melrilix.Pfx.NGDeploy.Shared.MaintenanceTaskInterface.ClientCoreServiceProxy;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    public sealed class MaintenanceTaskHelper
    {
        /// <summary>
        /// The single shared instance; once created, later calls reuse it and ignore the folder
        /// location they pass.
        /// </summary>
        private static MaintenanceTaskHelper _instance;
        /// <summary>
        /// Set only by SetMaintenanceTaskContext, so the methods that call the server through it
        /// depend on GetMaintenanceTaskHelper having set a context first.
        /// </summary>
        private MaintenanceTaskContext maintenanceTaskContext;

        /// <summary>
        /// MEF fills this list with every exported IMaintenanceTaskHandler found in the catalog
        /// when ComposeParts runs in the constructor.
        /// </summary>
        [ImportMany(typeof(IMaintenanceTaskHandler))]
        private List<IMaintenanceTaskHandler> maintenanceTaskHandlers;

        /// <summary>
        /// Stays true after the first successful set, so a context passed on later calls is neither
        /// checked nor applied.
        /// </summary>
        private bool IsContextSet;

        //The Constructor must remain private.
        private MaintenanceTaskHelper(string executingAssemblyLocation)
        {
            string functionName = "MaintenanceTaskHelper";

            // An aggregate catalog holding only the directory catalog below; the container
            // composes from it.
            AggregateCatalog catalog = new AggregateCatalog();

            //Search assembly which contains more maintenance task handlers
            var maintenanceTaskHandlerFolder = Path.Combine(executingAssemblyLocation, @"MaintenanceTaskHandlers");
            LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("MAINTENANCETASKHANDLERSSEARCHPATH is: {0}", maintenanceTaskHandlerFolder));
            // The directory catalog loads the assemblies in the subfolder and exposes their
            // exports to the container.
            DirectoryCatalog directoryCatalog = new DirectoryCatalog(maintenanceTaskHandlerFolder);
            LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("DirectoryCatalog full path is: {0}", directoryCatalog.FullPath));
            catalog.Catalogs.Add(directoryCatalog);

            var container = new CompositionContainer(catalog);
            // Composition satisfies the ImportMany field on this instance, which is how the
            // handler list gets its contents.
            container.ComposeParts(this);

            if (maintenanceTaskHandlers != null)
            {
                if (maintenanceTaskHandlers.Count > 0)
                {
                    LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("maintenanceTaskHandlers.Count is: {0}", maintenanceTaskHandlers.Count.ToString()));
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("maintenanceTaskHandlers.Count is: ZERO"));
                }
            }
        }

        public static MaintenanceTaskHelper GetMaintenanceTaskHelper(MaintenanceTaskContext maintenanceTaskContext, string executingAssemblyLocation)
        {
            string functionName = "MaintenanceTaskHelper.GetMaintenanceTaskHelper";

            // Lazy creation on first call; the folder argument matters only here.
            if (_instance == null)
            {
                _instance = new MaintenanceTaskHelper(executingAssemblyLocation);
            }

            if (!_instance.IsContextSet)
            {
                // The context is checked for IsConfigured only when it is about to be applied; an
                // unconfigured context throws and leaves IsContextSet false, so a later call can
                // try again.
                if (!maintenanceTaskContext.IsConfigured)
                {
                    throw new ApplicationException(string.Format("Exception in {0}: MaintenanceTaskContext is Not Configured", functionName));
                }

                _instance.SetMaintenanceTaskContext(maintenanceTaskContext);
            }

            return _instance;
        }

        private void SetMaintenanceTaskContext(MaintenanceTaskContext maintenanceTaskContext)
        {
            // Every handler gets the same context object, which the processing methods read back
            // through each handler's MaintenanceTaskContext.IsCentral.
            foreach (var maintenanceTaskHandler in maintenanceTaskHandlers)
            {
                maintenanceTaskHandler.MaintenanceTaskContext = maintenanceTaskContext;
            }

            this.maintenanceTaskContext = maintenanceTaskContext;

            IsContextSet = true;
        }

        public IMaintenanceTaskHandler GetCurrentMaintenanceTaskHandler(string maintenanceTaskName)
        {
            string functionName = "MaintenanceTaskHelper.GetCurrentMaintenanceTaskHandler";

            IMaintenanceTaskHandler maintenanceTaskHandler = null;

            if (maintenanceTaskHandlers != null)
            {
                // The loop does not stop at a match, so with two handlers of the same name the
                // later one in the list is returned; with no match the result is null.
                foreach (var maintenanceTask in maintenanceTaskHandlers)
                {
                    if (maintenanceTask.MaintenanceTaskName == maintenanceTaskName)
                    {
                        maintenanceTaskHandler = maintenanceTask;
                        LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("Handler for {0} is available.", maintenanceTask.MaintenanceTaskName));
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("{0} is not the one expected. So ignoring...", maintenanceTask.MaintenanceTaskName));
                    }
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteErrorLog(functionName, string.Format("No handler available for {0}", maintenanceTaskName));
            }

            return maintenanceTaskHandler;
        }

        private void GetAllCurrentOfficePendingMaintenanceTaskHandlers()
        {
            string functionName = "MaintenanceTaskHelper.GetAllCurrentOfficePendingMaintenanceTaskHandlers";

            // One server round trip fetches all pending records, and each handler is then matched
            // by name against that single result.
            var pendingMaintenanceTasks = maintenanceTaskContext.ClientCoreServiceProxy.GetAllCurrentOfficePendingMaintenanceTasks(Guid.Empty);

            if (pendingMaintenanceTasks.Count() > 0)
            {
                foreach (var maintenanceTaskHandler in maintenanceTaskHandlers)
                {
                    // Find returns the first record whose name equals the handler's, or null, so a
                    // handler with no record gets null even when other records exist.
                    maintenanceTaskHandler.OfficePendingMaintenanceTaskInfo = pendingMaintenanceTasks.Find(
                        delegate (OfficePendingMaintenanceTaskInfo pendingMaintenanceTaskInfo)
                        {
                            return pendingMaintenanceTaskInfo.MaintenanceTaskName == maintenanceTaskHandler.MaintenanceTaskName;
                        });
                }
            }
            else
            {
                // With an empty result every handler's record is cleared, so a record from an
                // earlier call cannot make a handler look pending.
                foreach (var maintenanceTaskHandler in maintenanceTaskHandlers)
                {
                    maintenanceTaskHandler.OfficePendingMaintenanceTaskInfo = null;
                }

                LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("There are no pending task to be handled for current office"));
            }
        }

        private void GetCurrentOfficePendingMaintenanceTaskInfo(IMaintenanceTaskHandler pendingTaskHandler)
        {
            string functionName = "MaintenanceTaskHelper.GetCurrentOfficePendingMaintenanceTaskHandler";

            // The same server query as the bulk method, but only the given handler's record is
            // updated.
            var pendingMaintenanceTasks = maintenanceTaskContext.ClientCoreServiceProxy.GetAllCurrentOfficePendingMaintenanceTasks(Guid.Empty);

            if (pendingMaintenanceTasks.Count > 0)
            {
                pendingTaskHandler.OfficePendingMaintenanceTaskInfo = pendingMaintenanceTasks.Find(
                      delegate (OfficePendingMaintenanceTaskInfo pendingMaintenanceTaskInfo)
                      {
                          return pendingMaintenanceTaskInfo.MaintenanceTaskName == pendingTaskHandler.MaintenanceTaskName;
                      });
            }
            else
            {
                pendingTaskHandler.OfficePendingMaintenanceTaskInfo = null;
                LogHelper.LogHelperInstance.WriteTraceLog(functionName, string.Format("Pending task {0} is not available for current office", pendingTaskHandler.MaintenanceTaskName));
            }
        }

        public bool ProcessAllCurrentOfficePendingMaintenanceTasks()
        {
            string functionName = "MaintenanceTaskHelper.ProcessAllCurrentOfficePendingMaintenanceTasks";

            bool success = false;

            if (maintenanceTaskHandlers != null)
            {
                // Refreshes every handler's pending record before the loop reads them.
                GetAllCurrentOfficePendingMaintenanceTaskHandlers();

                int count = 0;
                bool anyFailed = false;
                foreach (IMaintenanceTaskHandler maintenanceTaskHandler in maintenanceTaskHandlers)
                {
                    if (maintenanceTaskHandler.OfficePendingMaintenanceTaskInfo != null)
                    {
                        // A handler whose context is central is skipped; it neither changes
                        // success nor adds to count, so if every pending handler is central the
                        // method returns false.
                        if (!maintenanceTaskHandler.MaintenanceTaskContext.IsCentral)
                        {
                            // Combining with !anyFailed keeps an earlier failure. Example:
                            // handlers A, B and C are all pending, and A fails while B and C
                            // succeed. A sets success false and anyFailed true. B and C then each
                            // give true && false, so the result is false.
                            success = maintenanceTaskHandler.Execute() && !anyFailed;
                            anyFailed = !success;
                            LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("EXECUTE LOG for {0} is: {1}", maintenanceTaskHandler.MaintenanceTaskName, maintenanceTaskHandler.LogText));
                        }
                        else
                        {
                            LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("No Handling in Central Office for {0}", maintenanceTaskHandler.MaintenanceTaskName));
                        }
                    }
                    else
                    {
                        // Counts handlers with no pending record; the check below compares it with
                        // the handler total.
                        count++;
                        LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("No pending {0} available at server.", maintenanceTaskHandler.MaintenanceTaskName));
                    }
                }

                // The server round trip happens once per call here, so the flags read in the loop
                // all come from one snapshot; success is true only when no handler had a pending
                // task, otherwise it is true only when every handler executed succeeded, and an
                // earlier failure is kept.
                if (maintenanceTaskHandlers.Count() == count)
                {
                    success = true;
                    LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("There are no pending task to be handled for current office"));
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteErrorLog(functionName, string.Format("No handlers available for Current Office"));
                // Throws rather than returning false when composition produced no list.
                throw new ApplicationException(string.Format("Pending maintenance task handlers for current office are not available"));
            }

            return success;
        }

        public bool ProcessCurrentOfficePendingMaintenanceTask(string maintenanceTaskName)
        {
            string functionName = "MaintenanceTaskHelper.ProcessCurrentOfficePendingMaintenanceTask";

            bool success = false;

            IMaintenanceTaskHandler pendingMaintenanceTask = null;

            if (maintenanceTaskHandlers != null)
            {
                // The first handler with the given name is chosen; no match throws before any
                // server call is made.
                pendingMaintenanceTask = maintenanceTaskHandlers.Find(
                delegate (IMaintenanceTaskHandler pendingMaintenanceTaskHandler)
                {
                    return pendingMaintenanceTaskHandler.MaintenanceTaskName == maintenanceTaskName;
                });

                if (pendingMaintenanceTask == null)
                {
                    throw new ApplicationException(string.Format("Pending maintenance task handler for {0} is not available", maintenanceTaskName));
                }

                // The server is queried only for this handler's record, leaving the other
                // handlers' records as they were.
                GetCurrentOfficePendingMaintenanceTaskInfo(pendingMaintenanceTask);

                if (pendingMaintenanceTask.OfficePendingMaintenanceTaskInfo != null)
                {
                    if (!pendingMaintenanceTask.MaintenanceTaskContext.IsCentral)
                    {
                        // Execute's result is the method's result; for a central context success
                        // stays false.
                        success = pendingMaintenanceTask.Execute();
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("No Handling in Central Office for {0}", maintenanceTaskName));
                    }
                }
                else
                {
                    // Nothing pending for this task counts as success, unlike the central case
                    // above.
                    success = true;
                    LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("No pending {0} available at server.", maintenanceTaskName));
                }
                // The handler's log text is written in every branch, including when Execute was
                // not called.
                LogHelper.LogHelperInstance.WriteTraceLog(functionName, pendingMaintenanceTask.LogText);
            }
            else
            {
                LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("No handler available for {0}", maintenanceTaskName));
                throw new ApplicationException(string.Format("Pending maintenance task handler for {0} is not available", maintenanceTaskName));
            }

            return success;
        }

        /// <summary>
        /// Collects the pending record of each handler passed in and asks the server to delete them
        /// in one call, returning the proxy's result.
        /// </summary>
        private bool DeleteAllCurrentOfficePendingMaintenanceTasks(IEnumerable<IMaintenanceTaskHandler> pendingMaintenanceTasks)
        {
            string functionName = "MaintenanceTaskHelper.DeleteAllCurrentOfficePendingMaintenanceTasks";

            List<OfficePendingMaintenanceTaskInfo> maintenanceTasksToBeDeleted = new List<OfficePendingMaintenanceTaskInfo>();

            if (maintenanceTaskHandlers != null)
            {
                foreach (IMaintenanceTaskHandler pendingMaintenanceTask in pendingMaintenanceTasks)
                {
                    // A handler with no pending record adds a null entry to the list sent to the
                    // server.
                    maintenanceTasksToBeDeleted.Add(pendingMaintenanceTask.OfficePendingMaintenanceTaskInfo);
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteVerboseLog(functionName, string.Format("No handlers available for Current Office"));
            }

            // The server call runs even when the handler list is null, and then an empty list is
            // sent.
            return maintenanceTaskContext.ClientCoreServiceProxy.DeleteAllCurrentOfficePendingMaintenanceTasks(maintenanceTasksToBeDeleted);
        }
    }
}
