using System.Diagnostics;
using System.ServiceModel;
using Melrilix.ProSystemFx.AccountSetup;


[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class OP_AccountSetupServiceContractClient : System.ServiceModel.ClientBase<IOP_AccountSetupServiceContract>, IOP_AccountSetupServiceContract
{
    public OP_AccountSetupServiceContractClient()
    {
    }

    public OP_AccountSetupServiceContractClient(string endpointConfigurationName) : 
            base(endpointConfigurationName)
    {
    }

    public OP_AccountSetupServiceContractClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public OP_AccountSetupServiceContractClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }
    
    public OP_AccountSetupServiceContractClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress)
    {
    }

    public bool AccountSetupOnPremise(string AccountNo, string OPDefaultAdminEmailAddress)
    {
        return base.Channel.AccountSetupOnPremise(AccountNo, OPDefaultAdminEmailAddress);
    }
}
