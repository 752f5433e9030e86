using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using Melrilix.ProSystemFx.Security.Licensing.Common;
using PfxDataContracts = melrilix.pfx.licensing.datacontracts;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class WorkProductInfoClient : System.ServiceModel.ClientBase<IWorkProductInfo>, IWorkProductInfo
{

    public WorkProductInfoClient()
    {
    }

    public WorkProductInfoClient(string endpointConfigurationName) : 
            base(endpointConfigurationName)
    {
    }
    
    public WorkProductInfoClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public WorkProductInfoClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public WorkProductInfoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
    {
    }

    public Melrilix.ProSystemFx.Security.Licensing.DataContracts.WorkProductDetails[] GetWorkProductInformation()
    {
        return base.Channel.GetWorkProductInformation();
    }

    public List<Melrilix.ProSystemFx.Security.Licensing.DataContracts.LicenseYear> GetLicenseYears()
    {
        return base.Channel.GetLicenseYears();
    }
}
