using System.Collections.Generic;
using System.ServiceModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using melrilix.pfx.licensing.datacontracts;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class AccountLicenseInfoClient : System.ServiceModel.ClientBase<IAccountLicenseInfo>, IAccountLicenseInfo
{
    
    public AccountLicenseInfoClient()
    {
    }
    
    public AccountLicenseInfoClient(string endpointConfigurationName) : 
            base(endpointConfigurationName)
    {
    }
    
    public AccountLicenseInfoClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }
    
    public AccountLicenseInfoClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public AccountLicenseInfoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress)
    {
    }
    
    public System.Collections.Generic.Dictionary<object, object> GetAccountLicenseInfo(string AccountId)
    {
        return base.Channel.GetAccountLicenseInfo(AccountId);
    }

    public System.Collections.Generic.Dictionary<object, object> GetAccountLicenseInfoToUpdate(string AccountId)
    {
        return base.Channel.GetAccountLicenseInfoToUpdate(AccountId);
    }
    
    public System.Collections.Generic.Dictionary<object, object> GetAccountOPLicenseInfoToUpdate(string AccountId, Melrilix.ProSystemFx.Security.Licensing.Common.ProductCategory Category)
    {
        return base.Channel.GetAccountOPLicenseInfoToUpdate(AccountId, Category);
    }
    
    public System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts._2007._07.AccountLicensedInstallableProductDetails> GetAccountLicensedProducts(Melrilix.ProSystemFx.Security.Licensing.Common.ProductCategory Category, string AccountId)
    {
        return base.Channel.GetAccountLicensedProducts(Category, AccountId);
    }
    
    public int GetMultiSiteAccountInfo(string AccountId)
    {
        return base.Channel.GetMultiSiteAccountInfo(AccountId);
    }
}
