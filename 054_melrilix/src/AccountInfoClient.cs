using System.Collections.ObjectModel;
using System.ServiceModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Melrilix.ProSystemFx.Security.Licensing.Common;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class AccountInfoClient : System.ServiceModel.ClientBase<IAccountInfo>, IAccountInfo
{
    public AccountInfoClient()
    {
    }

    public AccountInfoClient(string endpointConfigurationName) : 
            base(endpointConfigurationName)
    {
    }

    public AccountInfoClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public AccountInfoClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public AccountInfoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress)
    {
    }

    public Melrilix.ProSystemFx.Security.Licensing.DataContracts.AccountInfo[] GetProductLicensedAccounts(Melrilix.ProSystemFx.Security.Authorization.License.WorkProduct workProduct)
    {
        return base.Channel.GetProductLicensedAccounts(workProduct);
    }

    public Melrilix.ProSystemFx.Security.Licensing.DataContracts.AccountInfo[] GetMultiSiteAccountsInfo(int GroupCode)
    {
        return base.Channel.GetMultiSiteAccountsInfo(GroupCode);
    }

    /// <summary>
    /// Code to filter Accounts by AccountInfo - in this case Account ID and Account Name.
    /// </summary>
    /// <param name="accountInfo">Account ID and Account Name.</param>
    /// <param name="workProduct">Work product credind to the account.</param>
    /// <returns>Collection of single site account details.</returns>
    public Collection<Melrilix.ProSystemFx.Security.Licensing.DataContracts.AccountInfo> FindAccountsByAccountInfo(Melrilix.ProSystemFx.Security.Licensing.DataContracts.AccountInfo accountInfo, Melrilix.ProSystemFx.Security.Authorization.License.WorkProduct workProduct)
    {
        accountInfo.WANAccountType = Melrilix.ProSystemFx.Security.Licensing.Common.AccountType.SingleSite;
        return base.Channel.FindAccountsByAccountInfo(accountInfo, workProduct);
    }

    /// <summary>
    /// Determines whether Account is internal or not
    /// </summary>
    /// <param name="accountId">Account Id</param>
    /// <returns>True if it's a internal account, otherwise false.</returns>
    public bool IsAccountTypeInternal(int accountId)
    {
        return base.Channel.IsAccountTypeInternal(accountId);
    }
}
