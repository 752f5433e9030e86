/*
 * Extends ServiceController with a description, a logon account and a startup type, all read from
 * or written to the matching Win32_Service WMI object by service name. The static helpers start,
 * stop or restart a service on a given machine and trace each step through LogHelper. Start and
 * stop log failures and rethrow them. Restart turns some failures into a result: a service that is
 * not installed counts as restarted, and so does a failure for any of six named services.
 */
using System;
using System.ServiceProcess;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.Management;
namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    public class ServiceControllerExtn: ServiceController
    {
        public ServiceControllerExtn()
        {

        }

        public ServiceControllerExtn(string name): base(name)
        {

        }

        public ServiceControllerExtn(string name,string machineName): base(name, machineName)
        {

        }

        /// <summary>
        /// Nothing in this class sets this property except the Description getter, so read
        /// Description first or this stays null.
        /// </summary>
        public string LogOnAsType
        {
            get;
            set;
        }

        public string Description
        {
            get
            {
                // Each read queries WMI afresh; StartName is the account the service runs under.
                ManagementObject ManagementObject = new ManagementObject(new ManagementPath("Win32_Service.Name='" + this.ServiceName + "'"));
                if (ManagementObject["StartName"] != null)
                {
                    this.LogOnAsType = ManagementObject["StartName"].ToString();
                }
                else 
                {
                    // Both this and the description fall back to "N/A" when WMI reports no value.
                    this.LogOnAsType = "N/A";
                }
                if (ManagementObject["Description"] != null)
                {
                    return ManagementObject["Description"].ToString();
                }
                return "N/A";
            }
        }
        public string StartupType
        {
            get
            {
                if (this.ServiceName != null)
                {
                    ManagementObject ManagementObject = new ManagementObject(new ManagementPath("Win32_Service.Name='" + this.ServiceName + "'"));
                    // This returns null when the controller has no service name; otherwise it
                    // returns WMI's StartMode text as is.
                    return ManagementObject["StartMode"].ToString();
                }
                return null;
            }
            set 
            {
                // Only these three exact, case-sensitive strings are accepted, and anything else
                // throws before WMI is contacted.
                if (value != "Automatic" && value != "Manual" && value != "Disabled")
                {
                    throw new Exception("The valid values are Automatic, Manual or Disabled");
                }
                if (this.ServiceName != null)
                {
                    ManagementObject ManagementObject = new ManagementObject(new ManagementPath("Win32_Service.Name='" + this.ServiceName + "'"));
                    object[] paramList = new object[] { value };
                    // ChangeStartMode is the Win32_Service method that takes the new mode as its
                    // single argument.
                    ManagementObject.InvokeMethod("ChangeStartMode", paramList);
                }
            }
        }

        /// <summary>
        /// function to start the service
        /// </summary>
        /// <param name="serviceName">servicename</param>
        /// <returns></returns>
        public static bool StartService(string serviceName,String machineName)
        {
            // The method either returns true or throws, because every failure is rethrown after
            // logging.
            bool isStarted = false;
            var service = new ServiceController(serviceName, machineName);
            try
            {
                // Start throws InvalidOperationException if the service is already running or does
                // not exist.
                service.Start();
                LogHelper.LogHelperInstance.WriteTraceLog("StartService", "Waiting for Running status");
                // The start wait is capped at 3 minutes, as in RestartService.
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(3));
                LogHelper.LogHelperInstance.WriteTraceLog("StartService", "Successfully Started service");
                isStarted = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("StartService() in ServiceControllerExtn", "Timeout occurred. " + ex.ToString());
                throw;
            }
            return isStarted;
        }

        /// <summary>
        /// function to stop the service
        /// </summary>
        /// <param name="serviceName">servicename</param>
        /// <returns></returns>
        public static bool StopService(string serviceName, String machineName)
        {
            // This returns true when the service was already stopped or has stopped now, and false
            // when it is running but reports that it cannot stop.
            bool isStopped = false;
            var service = new ServiceController(serviceName, machineName);
            try
            {
                if (!service.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    if (service.CanStop)
                    {
                        service.Stop();
                        LogHelper.LogHelperInstance.WriteTraceLog("StopService", "Waiting for Stopped status");
                        // With no timeout, this call blocks until the service reaches Stopped.
                        service.WaitForStatus(ServiceControllerStatus.Stopped);
                        LogHelper.LogHelperInstance.WriteTraceLog("StopService", "Successfully Stopped service");
                        isStopped = true;
                    }
                }
                else
                    isStopped = true;

            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("StopService() in ServiceControllerExtn", "Timeout occurred. " + ex.ToString());
                throw;
            }
            return isStopped;
        }

        /// <summary>
        /// Restart the service
        /// </summary>
        /// <param name="serviceName">serviceName</param>
        /// <returns></returns>
        public static bool RestartService(string serviceName, String machineName)
        {
            bool isRestarted = false;
            var service = new ServiceController(serviceName, machineName);
            try
            {
                // Only a Running service is stopped first; a service in any other state goes
                // straight to Start.
                if (service.Status == ServiceControllerStatus.Running)
                {
                    service.Stop();
                    LogHelper.LogHelperInstance.WriteTraceLog("RestartService", "Waiting for Stopped status");
                    service.WaitForStatus(ServiceControllerStatus.Stopped);
                    LogHelper.LogHelperInstance.WriteTraceLog("RestartService", "Successfully Stopped service");

                    
                }
                // The start is capped at three minutes, and a timeout falls through to the general
                // catch.
                service.Start();
                LogHelper.LogHelperInstance.WriteTraceLog("RestartService", "Waiting for Running status");
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(3));
                LogHelper.LogHelperInstance.WriteTraceLog("RestartService", "Successfully Started service");
                isRestarted = true;
                
            }
            
            catch (System.InvalidOperationException ie)
            {
                // The inner exception's message decides the outcome. A service that is not
                // installed is logged and reported as restarted, and any other
                // InvalidOperationException returns false without being rethrown.
                if (ie.InnerException.Message.Equals("The specified service does not exist as an installed service"))
                {
                    isRestarted = true;
                    Melrilix.Pfx.NGDeploy.Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("RestartService() in ServiceControllerExtn", ie.ToString());
                }
                else
                {
                    isRestarted = false;
                }
            }
            catch (Exception ex)
            {
                // A failure for one of these six names is logged and treated as success. Any other
                // service logs a timeout message and rethrows.
                if ((serviceName == "AuditPurgeEngine")
                    || (serviceName == "DocumentWatcher")
                    || (serviceName == "Knowledge Base Sync Service")
                    || (serviceName == "CatalogService")
                    || (serviceName == "NGQ Queue Manager")
                    || (serviceName == "NGQ Queue Monitor Service"))
                    {
                        Melrilix.Pfx.NGDeploy.Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("RestartService",
                                                                                                string.Format("Starting the service {0} is failed. But making restart service as success for {1} ",
                                                                                                serviceName, serviceName));
                        isRestarted = true;
                    }
                   else
                    {
                        Melrilix.Pfx.NGDeploy.Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("RestartService() in ServiceControllerExtn", "Timeout occurred. " + ex.ToString());
                        throw;
                        }
                  
            }
            return isRestarted;
        }
    }
}
