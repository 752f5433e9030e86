/*
 * WCF contract whose two operations each return an OfficeMaintenanceInfoBase list, one after
 * taking an OfficeMaintenanceInfo to update and the other with no input; both declare
 * IUServiceFaultContract faults.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Exceptions;
using MELRILIX.Infrastructure.Services;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    [ServiceContract]
    public interface IServerMaintenanceService : IPfxServiceHealth
    {
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        List<OfficeMaintenanceInfoBase> UpdateOfficeMaintenanceStatus(OfficeMaintenanceInfo officeMaintenanceInfo);
        [OperationContract]
        [FaultContract(typeof(IUServiceFaultContract))]
        List<OfficeMaintenanceInfoBase> GetOfficeMaintenanceInfoList();


    }
}
