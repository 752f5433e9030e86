using System.Diagnostics;
using System.ServiceModel; 
using System.Collections.ObjectModel;
using System.Collections.Generic;
using melrilix.pfx.licensing.datacontracts;
using Melrilix.ProSystemFx.Security.Licensing.Common;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class LicenseAuthorizationClient : System.ServiceModel.ClientBase<ILicenseAuthorization>, ILicenseAuthorization
{

    public LicenseAuthorizationClient()
    {
    }

    public LicenseAuthorizationClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
    {
    }

    public LicenseAuthorizationClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public LicenseAuthorizationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public LicenseAuthorizationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
    {
    }

    public System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.LicensedTaxUnits> GetAccountLicensedELFUnits(int TaxYear)
    {
        return base.Channel.GetAccountLicensedELFUnits(TaxYear);
    }

    public System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.LicensedTaxUnits> GetAccountLicensedTaxUnits(int TaxYear)
    {
        return base.Channel.GetAccountLicensedTaxUnits(TaxYear);
    }
    
    public bool UpdateBillingTransaction(System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.BillableClicks> _BillableClicks)
    {
        return base.Channel.UpdateBillingTransaction(_BillableClicks);
    }
    
    public System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.LicensedTaxUnits> GetAccountLicensedAllELFUnits(System.Collections.Generic.List<int> TaxYear)
    {
        return base.Channel.GetAccountLicensedAllELFUnits(TaxYear);
    }

    public System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.LicensedTaxUnits> GetAccountLicensedAllTaxUnits(System.Collections.Generic.List<int> TaxYear)
    {
        return base.Channel.GetAccountLicensedAllTaxUnits(TaxYear);
    }
}
