using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public class UpdateMonitorService : IUpdateMonitorService
    {
        IULocalizationService localizationSvc = new IULocalizationService();

        /// <summary>
        /// Never throws: any failure is logged and the rows added so far are returned, so an empty
        /// collection can mean either no offices or a failed call.
        /// </summary>
        public ObservableCollection<UpdateMonitorInfo> Refresh()
        {
            ObservableCollection<UpdateMonitorInfo> updateMonitorDataPerServer = new ObservableCollection<UpdateMonitorInfo>();
            ServerMaintenanceServiceProxy.ServerMaintenanceServiceClient proxy = null;
            try
            {
                // A new client is created on every call and is closed once the list is fetched.
                proxy = new ServerMaintenanceServiceProxy.ServerMaintenanceServiceClient();
                List<OfficeMaintenanceInfoBase> officeMaintatenanceStatus = proxy.GetOfficeMaintenanceInfoList();
                proxy.Close();
                proxy = null;
                // A null list from the service throws here and ends up logged as a failure, with
                // an empty result.
                foreach (OfficeMaintenanceInfoBase officeInfo in officeMaintatenanceStatus)
                {
                    UpdateMonitorInfo updateMonitorInfo = GetUpdateMonitorInfo(officeInfo);
                    updateMonitorDataPerServer.Add(updateMonitorInfo);
                }
            }
            catch (Exception ex)
            {
                if (proxy != null)
                {
                    proxy.Abort();
                }
                //Write the logs
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateMonitorService-Refresh()", ex.ToString());
            }
            return updateMonitorDataPerServer;
        }

        /// <summary>
        /// This method populates office details from server to UI specific ienntity
        /// </summary>
        /// <param name="officeInfo"></param>
        /// <returns></returns>
        private UpdateMonitorInfo GetUpdateMonitorInfo(OfficeMaintenanceInfoBase officeInfo)
        {
            // Copies only the four fields the monitor grid shows, and maps MaintenanceStatus to
            // OfficeStatus.
            return new UpdateMonitorInfo
            {
                OfficeName = officeInfo.OfficeName,
                OfficeGuid = officeInfo.OfficeGuid,
                OfficeStatus = officeInfo.MaintenanceStatus,
                IsCentralOffice = officeInfo.IsCentralOffice
            };
        }

        public ObservableCollection<UpdateMonitorInfo> UpdateMonitorData
        {
            get
            {
                // Each read of this property makes a new service call and returns a new
                // collection, so bindings that read it repeatedly repeat the round trip.
                return Refresh();
            }
        }

        /// <summary>
        /// This method updates office maintenance status after every service call.
        /// </summary>
        /// <param name="officeMaintenanceInfo">No. of options/parameters to update the office maintenance status.</param>
        public ObservableCollection<UpdateMonitorInfo> UpdateOfficeMaintenanceStatus(OfficeMaintenanceInfo officeMaintenanceInfo)
        {
            ObservableCollection<UpdateMonitorInfo> updateMonitorData = new ObservableCollection<UpdateMonitorInfo>();
            try
            {
                var proxy = new ServerMaintenanceServiceProxy.ServerMaintenanceServiceClient();
                // The list the service returns after the update is mapped for display in place of
                // a separate refresh.
                List<OfficeMaintenanceInfoBase> nonResponsePageList = proxy.UpdateOfficeMaintenanceStatus(officeMaintenanceInfo);

                foreach (OfficeMaintenanceInfoBase officeInfo in nonResponsePageList)
                {
                    UpdateMonitorInfo updateMonitorInfo = GetUpdateMonitorInfo(officeInfo);
                    updateMonitorData.Add(updateMonitorInfo);
                }
            }
            catch (Exception ex)
            {
                //Write the logs
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateMonitorService-UpdateOfficeMaintenanceStatus()", ex.ToString());
            }
            return updateMonitorData;
        }

        /// <summary>
        /// This method will call the service to update the status of office server
        /// </summary>
        /// <param name="officeMaintenanceInfo"></param>
        public static List<OfficeMaintenanceInfoBase> OverrideOfficeMaintenanceStatus(OfficeMaintenanceInfo officeMaintenanceInfo)
        {
            // Starts empty so a failed call returns an empty list rather than null.
            List<OfficeMaintenanceInfoBase> nonResponsePageList = new List<OfficeMaintenanceInfoBase>();
            try
            {
                var proxy = new ServerMaintenanceServiceProxy.ServerMaintenanceServiceClient();
                // Unlike the instance method, the raw service list is returned without mapping to
                // UpdateMonitorInfo.
                nonResponsePageList = proxy.UpdateOfficeMaintenanceStatus(officeMaintenanceInfo);

            }
            catch (Exception ex)
            {
                //Write the logs
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateMonitorService-UpdateOfficeMaintenanceStatus()", ex.ToString());
            }
            return nonResponsePageList;
        }

        /// <summary>
        /// This method will call the service to update the status of office sever to `UnderAdminMaintenance` maintenance type
        /// </summary>
        /// <param name="officeMaintenance"></param>
        public ObservableCollection<UpdateMonitorInfo> EnterAdminActivityMaintenance(OfficeMaintenanceInfo officeMaintenance)
        {
            // Starts as null, not empty, so a caller gets null if setting the fields throws, for
            // example on a null argument, and an empty collection if only the service call fails.
            ObservableCollection<UpdateMonitorInfo> updateMonitorData = null;
            try
            {
                //According to resolution provided as part of PFXNGD-403, setting Maintenance Begin & End time as current time. Maintenance 
                //Mode will be set to `UnderAdminMaintenance` and the single user notification message will be set to default value.
                officeMaintenance.BeginTime = DateTime.Now;
                // Begin and end are set to the same moment, so the change applies right away with
                // no scheduled window.
                officeMaintenance.EndTime = DateTime.Now;
                officeMaintenance.MaintenanceStatus = MaintenanceStatusEnum.UnderAdminMaintenance;
                // The same localized notice is used for entering and leaving admin maintenance.
                officeMaintenance.NotificationMessage = localizationSvc.GetString("PFXIU_UI_ServerUnderMaintenance");

                // Service failures are caught and logged inside UpdateOfficeMaintenanceStatus, so
                // this catch only sees exceptions from setting the fields above.
                updateMonitorData = UpdateOfficeMaintenanceStatus(officeMaintenance);

            }
            catch (Exception ex)
            {
                //Write the logs
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateMonitorService-EnterAdminActivityMaintenance()", ex.ToString());
            }
            return updateMonitorData;
        }

        /// <summary>
        /// This method will call the service to update the status of office sever to `UnderNormalMaintenance` maintenance type
        /// </summary>
        /// <param name="officeMaintenance"></param>
        public ObservableCollection<UpdateMonitorInfo> ExitAdminActivityMaintenance(OfficeMaintenanceInfo officeMaintenance)
        {
            // Null is returned both for a null argument, which is skipped without logging, and for
            // a failure while setting the fields.
            ObservableCollection<UpdateMonitorInfo> updateMonitorData = null;
            try
            {
                if (officeMaintenance != null)
                {
                    //According to resolution provided as part of PFXNGD-403, setting Maintenance Begin & End time as current time. Maintenance 
                    //Mode will be set to `UnderNormalMaintenance` and the single user notification message will be set to default value.
                    officeMaintenance.BeginTime = DateTime.Now;
                    officeMaintenance.EndTime = DateTime.Now;
                    // Leaving admin maintenance goes back to normal maintenance, not to a
                    // non-maintenance state.
                    officeMaintenance.MaintenanceStatus = MaintenanceStatusEnum.UnderNormalMaintenance;
                    officeMaintenance.NotificationMessage = localizationSvc.GetString("PFXIU_UI_ServerUnderMaintenance");

                    updateMonitorData = UpdateOfficeMaintenanceStatus(officeMaintenance);
                }
            }
            catch (Exception ex)
            {
                //Write the logs
                LogHelper.LogHelperInstance.WriteErrorLog("UpdateMonitorService-ExitAdminActivityMaintenance()", ex.ToString());
            }
            return updateMonitorData;
        }
    }
}
