using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="ServerMaintenanceSettings", Namespace="http://Melrilix.Pfx.ServerMaintenance.DatContracts/2012/02")]
    public class ServerMaintenanceSettings : object, IExtensibleDataObject {
        
        private ExtensionDataObject extensionDataField;
        
        private string ReasonField;
        
        private string AlertBeginTimeField;
        
        private string MaintenanceBeginTimeField;
        
        private string MaintenanceEndTimeField;
        
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Reason {
            get {
                return this.ReasonField;
            }
            set {
                this.ReasonField = value;
            }
        }
        
        [DataMemberAttribute(Order=1)]
        public string AlertBeginTime {
            get {
                return this.AlertBeginTimeField;
            }
            set {
                this.AlertBeginTimeField = value;
            }
        }
        
        [DataMemberAttribute(Order=2)]
        public string MaintenanceBeginTime {
            get {
                return this.MaintenanceBeginTimeField;
            }
            set {
                this.MaintenanceBeginTimeField = value;
            }
        }
        
        [DataMemberAttribute(Order=3)]
        public string MaintenanceEndTime {
            get {
                return this.MaintenanceEndTimeField;
            }
            set {
                this.MaintenanceEndTimeField = value;
            }
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServerMaintenanceClient : System.ServiceModel.ClientBase<ServerMaintenance>, ServerMaintenance {

        public ServerMaintenanceClient() {
        }

        public ServerMaintenanceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public ServerMaintenanceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ServerMaintenanceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ServerMaintenanceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ScheduleServerMaintenanceResponse ServerMaintenance.ScheduleServerMaintenance(ScheduleServerMaintenanceRequest request) {
            return base.Channel.ScheduleServerMaintenance(request);
        }

        public void ScheduleServerMaintenance(ServerMaintenanceSettings ServerMaintenanceSettingsInfo) {
            ScheduleServerMaintenanceRequest inValue = new ScheduleServerMaintenanceRequest();
            inValue.ServerMaintenanceSettingsInfo = ServerMaintenanceSettingsInfo;
            ((ServerMaintenance)(this)).ScheduleServerMaintenance(inValue);
        }

        public void UnScheduleServerMaintenance() {
            base.Channel.UnScheduleServerMaintenance();
        }

        public void StartServerMaintenance() {
            base.Channel.StartServerMaintenance();
        }
    }
}
