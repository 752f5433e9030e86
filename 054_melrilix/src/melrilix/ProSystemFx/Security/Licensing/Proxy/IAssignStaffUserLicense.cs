namespace Melrilix.ProSystemFx.Security.Licensing.Proxy
{
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;

    /// <summary>
    /// Service contract of AssignStaffUserLicenseClient, rebuilt from its calls: each operation has
    /// a synchronous and a task-based form.
    /// </summary>
    [ServiceContract(Namespace = "http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10", ConfigurationName = "IAssignStaffUserLicense")]
    public interface IAssignStaffUserLicense
    {
        [OperationContract]
        UserAccountProductLicense[] GetNewUserAccountProductLicenses(Guid OfficeGuid, Guid OfficeBizGuid);

        [OperationContract]
        Task<UserAccountProductLicense[]> GetNewUserAccountProductLicensesAsync(Guid OfficeGuid, Guid OfficeBizGuid);

        [OperationContract]
        UserAccountProductLicense[] GetUserAccountProductLicenses(Guid StaffGuid);

        [OperationContract]
        Task<UserAccountProductLicense[]> GetUserAccountProductLicensesAsync(Guid StaffGuid);

        [OperationContract]
        void SetUserAccountProductLicenses(UserAccountProductLicense[] objUserAccountProdLicense, Guid StaffGuid);

        [OperationContract]
        Task SetUserAccountProductLicensesAsync(UserAccountProductLicense[] objUserAccountProdLicense, Guid StaffGuid);

        [OperationContract]
        bool DeActivateUserLicense();

        [OperationContract]
        Task<bool> DeActivateUserLicenseAsync();
    }
}
