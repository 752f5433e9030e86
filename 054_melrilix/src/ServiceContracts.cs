// Service contracts of the licensing clients in this folder, rebuilt from the clients' calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using melrilix.pfx.licensing.datacontracts;
using Melrilix.ProSystemFx.Security.Licensing.DataContracts;

[ServiceContract(Namespace = "http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10", ConfigurationName = "ILicenseAuthorization", SessionMode = SessionMode.NotAllowed)]
public interface ILicenseAuthorization
{
    [OperationContract]
    Collection<LicensedTaxUnits> GetAccountLicensedELFUnits(int TaxYear);

    [OperationContract]
    Collection<LicensedTaxUnits> GetAccountLicensedTaxUnits(int TaxYear);

    [OperationContract]
    bool UpdateBillingTransaction(Collection<BillableClicks> _BillableClicks);

    [OperationContract]
    Collection<LicensedTaxUnits> GetAccountLicensedAllELFUnits(List<int> TaxYear);

    [OperationContract]
    Collection<LicensedTaxUnits> GetAccountLicensedAllTaxUnits(List<int> TaxYear);
}

[ServiceContract(Namespace = "Melrilix.ProSystemFx.Security.Licensing.ServiceContracts", ConfigurationName = "ICCHPortalInfo", SessionMode = SessionMode.NotAllowed)]
public interface ICCHPortalInfo
{
    [OperationContract]
    List<MELRILIXPortalBusinessAndLicenseInfo> GetMELRILIXPortalBusinessAndLicenseInfo(long TransactionKey, int ProductVersionIntId);
}

[ServiceContract(Namespace = "http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10", ConfigurationName = "IOP_AccountSetupServiceContract", SessionMode = SessionMode.NotAllowed)]
public interface IOP_AccountSetupServiceContract
{
    [OperationContract]
    bool AccountSetupOnPremise(string AccountNo, string OPDefaultAdminEmailAddress);
}

[ServiceContract(Namespace = "http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10", ConfigurationName = "IStaffProductAssignment", SessionMode = SessionMode.NotAllowed)]
public interface IStaffProductAssignment
{
    [OperationContract]
    Collection<ProductStaffLicenseDetails> GetStaffProductAssignment();

    [OperationContract]
    Collection<ProductStaffLicenseDetails> SetStaffProductAssignment(Collection<ProductStaffLicenseDetails> objProductStaffLicenseDetails, bool Overwrite);
}

[ServiceContract(Namespace = "Melrilix.ProSystemFx.Security.Licensing.ServiceContracts", ConfigurationName = "IWorkProductInfo", SessionMode = SessionMode.NotAllowed)]
public interface IWorkProductInfo
{
    [OperationContract]
    WorkProductDetails[] GetWorkProductInformation();

    [OperationContract]
    List<LicenseYear> GetLicenseYears();
}
