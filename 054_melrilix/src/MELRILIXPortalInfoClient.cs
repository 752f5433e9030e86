using System.ServiceModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Collections.Generic;
using Melrilix.ProSystemFx.Security.Licensing.DataContracts;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class MELRILIXPortalInfoClient : System.ServiceModel.ClientBase<ICCHPortalInfo>, ICCHPortalInfo
{
    public MELRILIXPortalInfoClient()
    {
    }

    public MELRILIXPortalInfoClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
    {
    }

    public MELRILIXPortalInfoClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public MELRILIXPortalInfoClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public MELRILIXPortalInfoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
    {
    }

    public List<MELRILIXPortalBusinessAndLicenseInfo> GetMELRILIXPortalBusinessAndLicenseInfo(long TransactionKey, int ProductVersionIntId)
    {
        return base.Channel.GetMELRILIXPortalBusinessAndLicenseInfo(TransactionKey, ProductVersionIntId);
    }
}
