using System.ServiceModel;
using melrilix.pfx.licensing.datacontracts;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class StaffProductAssignmentClient : System.ServiceModel.ClientBase<IStaffProductAssignment>, IStaffProductAssignment
{
    
    public StaffProductAssignmentClient()
    {
    }
    
    public StaffProductAssignmentClient(string endpointConfigurationName) : 
            base(endpointConfigurationName)
    {
    }
    
    public StaffProductAssignmentClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }
    
    public StaffProductAssignmentClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }
    
    public StaffProductAssignmentClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress)
    {
    }
    
    public System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.ProductStaffLicenseDetails> GetStaffProductAssignment()
    {
        return base.Channel.GetStaffProductAssignment();
    }
    
    public System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.ProductStaffLicenseDetails> SetStaffProductAssignment(System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.ProductStaffLicenseDetails> objProductStaffLicenseDetails, bool Overwrite)
    {
        return base.Channel.SetStaffProductAssignment(objProductStaffLicenseDetails, Overwrite);
    }
}
