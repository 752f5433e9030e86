/*
 * Monitors and controls a set of Windows services on one machine. Refresh builds a list of service
 * names from the DocumentServer and IUServer product XML, or from fixed name lists when the XML
 * gives none. It then matches those names against the services installed on ComputerName and wraps
 * each match in a ServiceMonitorInfo. StartService, StopService and RestartService send requests
 * through a new WCF update client for the same ComputerName. On success they update the status
 * held by the passed ServiceMonitorInfo rather than querying the machine again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceProcess;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.UpdateWcfServiceProxy;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public class SvcMonitorService : Infrastructure.Interfaces.ISvcMonitorService
    {
        /// <summary>
        /// Static, so every instance shares it; each call to the parameterized constructor replaces
        /// the value for all instances.
        /// </summary>
        private static Infrastructure.Interfaces.IIULocalizationService localizationService;

        /// <summary>
        /// Target machine for every service query, ServiceMonitorInfo construction and WCF
        /// start/stop request; set it through ComputerName before calling Refresh or the control
        /// methods.
        /// </summary>
        private string computerName;

        /// <summary>
        /// Constructor of SvcMonitorService class which stores the IULocalizationService
        /// </summary>
        /// <param name="iIULocalizationService"> the IULocalizationService to use</param>
        public SvcMonitorService(Infrastructure.Interfaces.IIULocalizationService iIULocalizationService)
        {

            localizationService = iIULocalizationService;
        }

        /// <summary>
        /// Constructor of SvcMonitorService class
        /// </summary>
        public SvcMonitorService()
        {

        }

        /// <summary>
        /// Gets the details of the monitored services installed on the current computer.
        /// Service names are read from DocumentServer.xml and IUServer.xml, with built-in defaults when they are not available.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ServiceMonitorInfo> Refresh()
        {
            // Filled in the order of arrService, so DocumentServer services come before IUServer
            // services in the result.
            ObservableCollection<ServiceMonitorInfo> serviceMonitorCollection = new ObservableCollection<ServiceMonitorInfo>();
            
            // Collects candidate names from both sources without removing duplicates, so a name
            // listed by both that is installed yields two entries.
            ArrayList arrService = new ArrayList();

            Products dsrProducts = CommonBootStrapperManager.GetProductXML("DocumentServer");

            // The XML list is used only when the first product has at least one service check;
            // otherwise the fixed DocumentServer defaults below replace it entirely rather than
            // adding to it.
            if (dsrProducts != null && dsrProducts.ProductList[0].ServiceChecks != null &&
                dsrProducts.ProductList[0].ServiceChecks.Count > 0)
            {
                LogHelper.LogHelperInstance.WriteTraceLog("Refresh() : SvcMonitorService.cs",
                    "Service names are fetched from DocumentServer.xml");
                foreach (ServiceCheck serviceName in dsrProducts.ProductList[0].ServiceChecks)
                {
                    // Blank names are logged and skipped, so one corrupt entry does not discard
                    // the rest of the XML list.
                    if (!string.IsNullOrWhiteSpace(serviceName.Name))
                    {
                        arrService.Add(serviceName.Name);
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("Refresh() : SvcMonitorService.cs", "Service name in DocumentServer.xml is corrupted");
                    }

                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteTraceLog("Refresh() : SvcMonitorService.cs",
                    "Service names are not fetched from DocumentServer.xml");
                // Built-in DocumentServer defaults, used only when the XML supplies no service
                // checks.
                arrService.Add("PfxSvcHost_commonserver");
                arrService.Add("PfxSvcHost_document");
                arrService.Add("PfxSvcHost_documentdm");
                arrService.Add("AuditPurgeEngine");
                arrService.Add("DocumentPurgeEngine");
                arrService.Add("DocumentWatcher");
                arrService.Add("FileExportService");
                arrService.Add("Knowledge Base Sync Service");
                arrService.Add("CommonRoutingService");
                arrService.Add("PfxSvcHost_commondm");
                arrService.Add("PfxSvcHost_FTService");
                arrService.Add("CatalogService");
                arrService.Add("BatchCompletionListener");
                arrService.Add("NGQ Queue Manager");
                arrService.Add("NGQ Queue Monitor Service");
            }

            // The flag is needed because a failed IUServer load leaves dsrProducts holding the
            // DocumentServer result; without it those services would be added a second time as
            // IUServer services.
            bool iuServerLoaded = true;
            // Only this load is guarded; a throw while loading DocumentServer.xml above propagates
            // straight out of Refresh.
            try
            {
                dsrProducts = CommonBootStrapperManager.GetProductXML("IUServer");
                iuServerLoaded = true;
            }
            catch (Exception exRef)
            {
                iuServerLoaded = false;
                LogHelper.LogHelperInstance.WriteErrorLog("Refresh() : SvcMonitorService.cs IUServer.xml File missing", exRef.Message);
            }
            // A null result or an empty check list falls back to the IUServer defaults, the same
            // as a load failure.
            if (dsrProducts != null && dsrProducts.ProductList[0].ServiceChecks != null &&
                dsrProducts.ProductList[0].ServiceChecks.Count > 0 && iuServerLoaded)
            {
                LogHelper.LogHelperInstance.WriteTraceLog("Refresh() : SvcMonitorService.cs",
                    "Service names are fetched from IUServer.xml");
                foreach (ServiceCheck serviceName in dsrProducts.ProductList[0].ServiceChecks)
                {
                    if (!string.IsNullOrWhiteSpace(serviceName.Name))
                    {
                        arrService.Add(serviceName.Name);
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("Refresh() : SvcMonitorService.cs", "Service name in IUServer.xml is corrupted");
                    }

                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteTraceLog("Refresh() : SvcMonitorService.cs",
                    "Service names are not fetched from IUServer.xml");
                // Fixed IUServer defaults, appended after the DocumentServer names.
                arrService.Add("PfxSvcHost_nggatewaywebservice");
                arrService.Add("PfxSvcHost_ngrepositorywebservice");
                arrService.Add("MELRILIX MSMQ Distributor Service");
            }
            try
            {
                // One snapshot of installed services is taken and scanned again for each candidate
                // name.
                ServiceController[] services = ServiceController.GetServices(computerName);
               
                // Looping over candidates on the outside keeps the result order tied to the name
                // list, not to the machine's service order.
                foreach (string serviceName in arrService)
                {
                    foreach (ServiceController svcController in services)
                    {
                        // Case-insensitive match, so a candidate "documentwatcher" would match an
                        // installed "DocumentWatcher"; candidates that are not installed are left
                        // out without any log entry.
                        if (svcController.ServiceName.Equals(serviceName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            ServiceMonitorInfo svcMonitorInfo = new ServiceMonitorInfo(svcController, computerName);
                            // The break sits inside this check, so a wrapper without a service
                            // name lets the scan continue over later installed services.
                            if (svcMonitorInfo != null && svcMonitorInfo.ServiceName != null)
                            {
                                serviceMonitorCollection.Add(svcMonitorInfo);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Refresh() : SvcMonitorService.cs", "Error getting Service details. " + ex.ToString());
                // Logged, then rethrown so the caller sees the failure; no partial collection is
                // returned.
                throw ex;
            }

            return serviceMonitorCollection;
        }

        /// <summary>
        /// StartService method of Service Monitor Tool
        /// </summary>
        /// <param name="serviceMonitorInfo"> Refers ServiceMonitorInfo class </param>
        /// <returns> returns boolean value </returns>
        public bool StartService(ServiceMonitorInfo serviceMonitorInfo)
        {

            try
            {
                // A new WCF client is created for each request.
                var myService = new UpdateWcfServiceClient();
                // A true reply is taken as success: the status is set to Running locally without
                // reading the service state again.
                if (myService.StartService(serviceMonitorInfo.ServiceName, this.computerName, null, null))
                {
                    serviceMonitorInfo.ServiceStatus = ServiceControllerStatus.Running;
                    LogHelper.LogHelperInstance.WriteAuditLog("StartService() : SvcMonitorService.cs", string.Format("{0} --> successfully Started", serviceMonitorInfo.ServiceName));
                    return true;
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("StartService() : SvcMonitorService.cs", "Error Starting Service.");
                    // A false reply is logged and shown to the user; the method returns false
                    // instead of throwing.
                    PFXMessageBoxN.Show("Error starting " + serviceMonitorInfo.ServiceName + " Service. ", IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, for example from the WCF call, are swallowed after logging and a
                // message box, so callers only ever see false.
                LogHelper.LogHelperInstance.WriteErrorLog("StartService() : SvcMonitorService.cs", "Error Starting Service. " + ex.ToString());
                PFXMessageBoxN.Show("Error starting " + serviceMonitorInfo.ServiceDisplayName + " (" + serviceMonitorInfo.ServiceName + ") service. " + Environment.NewLine + ex.Message, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// StopService method of Service Monitor Tool
        /// </summary>
        /// <param name="serviceMonitorInfo"> Refers ServiceMonitorInfo class </param>
        /// <returns> returns boolean value </returns>
        public bool StopService(ServiceMonitorInfo serviceMonitorInfo)
        {
            try
            {
                var myService = new UpdateWcfServiceClient();

                // Follows StartService: success sets Stopped locally, while a false reply or an
                // exception shows a message and returns false.
                if (myService.StopService(serviceMonitorInfo.ServiceName, this.computerName, null, null))
                {
                    serviceMonitorInfo.ServiceStatus = ServiceControllerStatus.Stopped;
                    LogHelper.LogHelperInstance.WriteAuditLog("StopService() : SvcMonitorService.cs", string.Format("{0} --> successfully Stopped", serviceMonitorInfo.ServiceName));
                    return true;
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("StopService() : SvcMonitorService.cs", "Error Stopping Service.");
                    PFXMessageBoxN.Show("Error stopping " + serviceMonitorInfo.ServiceDisplayName + " (" + serviceMonitorInfo.ServiceName + ") service. ", IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                    return false;
                }
            }

            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("StopService() : SvcMonitorService.cs", "Error Stopping Service. " + ex.ToString());
                PFXMessageBoxN.Show("Error stopping " + serviceMonitorInfo.ServiceDisplayName + " (" + serviceMonitorInfo.ServiceName + ") service. " + Environment.NewLine + ex.Message, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                return false;
            }

        }

        /// <summary>
        /// This method is used to Restart service.
        /// </summary>
        /// <param name="serviceMonitorInfo">object of ServiceMonitorInfo class</param>
        /// <returns>returns boolean value</returns>
        public bool RestartService(ServiceMonitorInfo serviceMonitorInfo)
        {
            // Stays false unless both the stop and the start succeed.
            bool blReturn = false;
            try
            {
                var myService = new UpdateWcfServiceClient();

                // Stop must succeed before a start is attempted; if stop returns false, no start
                // is sent, no message is shown and false is returned.
                if (myService.StopService(serviceMonitorInfo.ServiceName, this.computerName, null, null))
                {
                    // Set right away, so if the following start returns false the info is left
                    // showing Stopped and the method returns false.
                    serviceMonitorInfo.ServiceStatus = ServiceControllerStatus.Stopped;
                    if (myService.StartService(serviceMonitorInfo.ServiceName, this.computerName, null, null))
                    {
                        serviceMonitorInfo.ServiceStatus = ServiceControllerStatus.Running;
                        blReturn = true;
                    }
                }
            }
            catch (Exception ex)
            {
                blReturn = false;
                LogHelper.LogHelperInstance.WriteErrorLog("StartService() : SvcMonitorService.cs", "Error Restarting Service. " + ex.ToString());
                PFXMessageBoxN.Show("Error restarting " + serviceMonitorInfo.ServiceDisplayName + " (" + serviceMonitorInfo.ServiceName + ") service. " + Environment.NewLine + ex.Message, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                // Unlike StartService and StopService, the exception is rethrown after the message
                // box, so callers must handle it.
                throw;
            }

            return blReturn;
        }

        /// <summary>
        /// Each read runs Refresh again and queries the machine, so cache the result instead of
        /// reading it repeatedly.
        /// </summary>
        /// <summary>
        /// The office services that can be monitored on ComputerName: those that Refresh finds.
        /// </summary>
        public ObservableCollection<ServiceMonitorInfo> GetAvailableOffices() => Refresh();

        /// <summary>
        /// Like GetAvailableOffices, each read runs a full Refresh and returns a new collection, so
        /// changes made to an earlier collection are not carried over.
        /// </summary>
        public ObservableCollection<ServiceMonitorInfo> ServiceData => Refresh();

        /// <summary>
        /// Setting this affects only later calls; nothing is refreshed when it changes.
        /// </summary>
        public string ComputerName
        {
            get { return computerName; }
            set { computerName = value; }
        }
    }
}
