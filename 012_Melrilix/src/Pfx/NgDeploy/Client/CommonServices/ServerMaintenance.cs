namespace Melrilix.Pfx.NgDeploy.Client.CommonServices {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02", ConfigurationName="Melrilix.Pfx.NgDeploy.Client.CommonServices.ServerMaintenance")]
    public interface ServerMaintenance {
        [System.ServiceModel.OperationContractAttribute(Action="ScheduleServerMaintenance", ReplyAction="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/Sc" +
            "heduleServerMaintenanceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NgDeploy.Client.CommonServices.SystemFaultContract), Action="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/Sc" +
            "heduleServerMaintenanceSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://Melrilix.Pfx.Security.ServerMaintenance/FaultContracts/2012/02")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NgDeploy.Client.CommonServices.ValidationFaultContract), Action="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/Sc" +
            "heduleServerMaintenanceValidationFaultContractFault", Name="ValidationFaultContract", Namespace="http://Melrilix.Pfx.Security.ServerMaintenance/FaultContracts/2012/02")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NgDeploy.Client.CommonServices.FCAdFault), Action="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/Sc" +
            "heduleServerMaintenanceFCAdFaultFault", Name="FCAdFault", Namespace="http://Melrilix.Pfx.Security.ServerMaintenance/FaultContracts/2012/02")]
        Melrilix.Pfx.NgDeploy.Client.CommonServices.ScheduleServerMaintenanceResponse ScheduleServerMaintenance(Melrilix.Pfx.NgDeploy.Client.CommonServices.ScheduleServerMaintenanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="UnScheduleServerMaintenance", ReplyAction="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/Un" +
            "ScheduleServerMaintenanceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NgDeploy.Client.CommonServices.FCAdFault), Action="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/Un" +
            "ScheduleServerMaintenanceFCAdFaultFault", Name="FCAdFault", Namespace="http://Melrilix.Pfx.Security.ServerMaintenance/FaultContracts/2012/02")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NgDeploy.Client.CommonServices.SystemFaultContract), Action="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/Un" +
            "ScheduleServerMaintenanceSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://Melrilix.Pfx.Security.ServerMaintenance/FaultContracts/2012/02")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NgDeploy.Client.CommonServices.ValidationFaultContract), Action="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/Un" +
            "ScheduleServerMaintenanceValidationFaultContractFault", Name="ValidationFaultContract", Namespace="http://Melrilix.Pfx.Security.ServerMaintenance/FaultContracts/2012/02")]
        void UnScheduleServerMaintenance();
        
        [System.ServiceModel.OperationContractAttribute(Action="StartServerMaintenance", ReplyAction="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/St" +
            "artServerMaintenanceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NgDeploy.Client.CommonServices.FCAdFault), Action="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/St" +
            "artServerMaintenanceFCAdFaultFault", Name="FCAdFault", Namespace="http://Melrilix.Pfx.Security.ServerMaintenance/FaultContracts/2012/02")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NgDeploy.Client.CommonServices.SystemFaultContract), Action="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/St" +
            "artServerMaintenanceSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://Melrilix.Pfx.Security.ServerMaintenance/FaultContracts/2012/02")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NgDeploy.Client.CommonServices.ValidationFaultContract), Action="http://Melrilix.Pfx.Security.ServerMaintenance/ServiceContracts/2012/02/ServerMaintenance/St" +
            "artServerMaintenanceValidationFaultContractFault", Name="ValidationFaultContract", Namespace="http://Melrilix.Pfx.Security.ServerMaintenance/FaultContracts/2012/02")]
        void StartServerMaintenance();
    }
}
