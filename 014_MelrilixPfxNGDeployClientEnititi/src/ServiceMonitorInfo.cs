/*
 * Describes one Windows service for a monitoring view: its names, description, current
 * ServiceControllerStatus, startup type, log-on account type and stop and restart flags. It is
 * filled either by copying another instance or by querying a service on a given machine through
 * ServiceControllerExtn, and both constructors write the backing fields directly, so building an
 * object raises no PropertyChanged. After that, every setter stores its value and raises
 * PropertyChanged unconditionally, even when the value is unchanged.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.ComponentModel;
using System.Security.Principal;
using System.ServiceProcess;

namespace Melrilix.Pfx.NGDeploy.Client.Enitities
{

    /// <summary>
    /// ServiceMonitor class. Use this class to hold values for service monitoring window.
    /// </summary>
    public class ServiceMonitorInfo : INotifyPropertyChanged
    {
        private String serviceName;
        private String serviceDisplayName;
        private String serviceDescription;
        /// <summary>
        /// Holds the service state as read at construction; it is a snapshot and does not follow
        /// the live service unless a caller sets ServiceStatus again.
        /// </summary>
        private ServiceControllerStatus serviceStatus;
        private String startupType;
        private String logOnAsType;
        private bool canRestart;
        /// <summary>
        /// Gets and sets windows service Name
        /// </summary>
        public string ServiceName
        {
            get
            {
                return serviceName;
            }
            set
            {
                // There is no equality check, so assigning the same name still raises ServiceName
                // and bound views refresh on every write.
                serviceName = value;
                this.OnPropertyChanged("ServiceName");
            }
        }

        /// <summary>
        /// Gets and sets windows service display name
        /// </summary>
        public string ServiceDisplayName
        {
            get
            {
                return serviceDisplayName;
            }
            set
            {
                serviceDisplayName = value;
                this.OnPropertyChanged("ServiceDisplayName");
            }
        }

        /// <summary>
        /// Gets and sets windows service description
        /// </summary>
        public string ServiceDescription
        {
            get
            {
                return serviceDescription;
            }
            set
            {
                serviceDescription = value;
                this.OnPropertyChanged("ServiceDescription");
            }
        }

        /// <summary>
        /// Gets and sets the status of windows service
        /// </summary>
        public ServiceControllerStatus ServiceStatus
        {
            get
            {
                return serviceStatus;
            }
            set
            {
                // Because it raises on every assignment, a caller that polls can push the same
                // status repeatedly and still trigger a view refresh.
                serviceStatus = value;
                this.OnPropertyChanged("ServiceStatus");
            }
        }

        /// <summary>
        /// Gets and sets the startup type of windows service
        /// </summary>
        public string StartupType
        {
            get
            {
                return startupType;
            }
            set
            {
                startupType = value;
                this.OnPropertyChanged("StartupType");
            }
        }

        /// <summary>
        /// Gets and sets the log on account type of windows service
        /// </summary>
        public string LogOnAsType
        {
            get
            {
                return logOnAsType;
            }
            set
            {
                logOnAsType = value;
                this.OnPropertyChanged("LogOnAsType");
            }
        }

        /// <summary>
        /// Gets and sets Can windows service restart
        /// </summary>
        public bool CanRestart
        {
            get
            {
                return canRestart;
            }
            set
            {
                canRestart = value;
                this.OnPropertyChanged("CanRestart");
            }
        }

        /// <summary>
        /// Declared below the other fields, but both constructors fill it alongside them; it stays
        /// false until a constructor or setter assigns it.
        /// </summary>
        private bool canStop;
        /// <summary>
        /// Gets and sets Can windows service stop
        /// </summary>
        public bool CanStop
        {
            get
            {
                return canStop;
            }
            set
            {
                canStop = value;
                this.OnPropertyChanged("CanStop");
            }
        }

        #region Constructor

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="serviceMonitorInfo">serviceMonitorInfo</param>
        public ServiceMonitorInfo(ServiceMonitorInfo serviceMonitorInfo)
        {
            // Any exception while reading the source, such as one from a null argument, is caught
            // and written to the error log through the shared log helper, so the constructor
            // returns normally with the fields copied before the failure and defaults for the
            // rest.
            try
            {
                // Fields are written rather than properties, so the new object raises no change
                // events while it is being built.
                this.serviceName = serviceMonitorInfo.ServiceName;
                this.serviceDisplayName = serviceMonitorInfo.ServiceDisplayName;
                this.serviceDescription = serviceMonitorInfo.ServiceDescription;
                this.serviceStatus = serviceMonitorInfo.ServiceStatus;
                this.startupType = serviceMonitorInfo.StartupType;
                this.logOnAsType = serviceMonitorInfo.LogOnAsType;
                this.canStop = serviceMonitorInfo.CanStop;
                this.canRestart = serviceMonitorInfo.CanRestart;

            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ServiceMonitorInfo contructor", "Invalid serviceMonitorInfo passed. " + ex.ToString());
            }
        }

        /// <summary>
        /// Builds a snapshot of a service on the named machine; only the controller's ServiceName
        /// is used, and every other value is read from a new ServiceControllerExtn for that name
        /// and machine.
        /// </summary>
        public ServiceMonitorInfo(ServiceController serviceController, string machineName)
        {
            // Nothing here catches exceptions, so any exception from creating or reading
            // ServiceControllerExtn propagates to the caller, unlike in the copy constructor.
            ServiceControllerExtn serviceControllerExtn = new ServiceControllerExtn(serviceController.ServiceName, machineName);
            this.serviceName = serviceControllerExtn.ServiceName;
            this.serviceDisplayName = serviceControllerExtn.DisplayName;
            this.serviceStatus = serviceControllerExtn.Status;
            this.serviceDescription = serviceControllerExtn.Description;
            this.startupType = serviceControllerExtn.StartupType;
            this.logOnAsType = serviceControllerExtn.LogOnAsType;
            this.canStop = serviceControllerExtn.CanStop;
            this.canRestart = serviceControllerExtn.CanPauseAndContinue;
        }

        #endregion

        #region Methods

        /// <summary>
        /// OnPropertyChanged
        /// </summary>
        /// <param name="propertyName"></param>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised; the argument carries
            // only the name string, which must match a property name exactly for bindings to
            // react.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Methods

        /// <summary>
        /// Raise an event if business action is completed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

    }
}
