namespace MELRILIX.Pfx.MDS.Service.Common {
    using MELRILIX.Pfx.MDS.Service.Client;
    using MELRILIX.Pfx.MDS.DataContracts;
    using MELRILIX.Pfx.MDS.Service.Proxy;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CommonServiceClient : System.ServiceModel.ClientBase<CommonService>, CommonService {

        public CommonServiceClient() {
        }

        public CommonServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public CommonServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public CommonServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public CommonServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public MELRILIX.Pfx.MDS.DataContracts.StaffProfileGRDetailsInfo GetStaffProfileGeneralReferenceDetailsInfo() {
            return StaffLocalizationHelper.LocalizeStaffProfileGRDetailsInfo(Channel.GetStaffProfileGeneralReferenceDetailsInfo());
        }

        public System.IAsyncResult BeginGetStaffProfileGeneralReferenceDetailsInfo(System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetStaffProfileGeneralReferenceDetailsInfo(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.StaffProfileGRDetailsInfo EndGetStaffProfileGeneralReferenceDetailsInfo(System.IAsyncResult result) {
            return StaffLocalizationHelper.LocalizeStaffProfileGRDetailsInfo(Channel.EndGetStaffProfileGeneralReferenceDetailsInfo(result));
        }

        public MELRILIX.Pfx.MDS.DataContracts.SimpleStaffBaseInfo[] GetStaffGeneralTabDetails(System.Collections.Generic.List<System.Guid> staffGuidList) {
            return StaffLocalizationHelper.LocalizeSimpleStaffBaseInfoForLocalDate(Channel.GetStaffGeneralTabDetails(staffGuidList));
        }

        public System.IAsyncResult BeginGetStaffGeneralTabDetails(System.Collections.Generic.List<System.Guid> staffGuidList, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetStaffGeneralTabDetails(staffGuidList, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.SimpleStaffBaseInfo[] EndGetStaffGeneralTabDetails(System.IAsyncResult result) {
            return StaffLocalizationHelper.LocalizeSimpleStaffBaseInfoForLocalDate(Channel.EndGetStaffGeneralTabDetails(result));
        }

        public MELRILIX.Pfx.MDS.DataContracts.ClientProfileGenUM GetClientProfileSecondryReferenceDetailsUM(object permissionState, System.Guid officeGuid, System.Collections.Generic.List<System.Guid> clientGuidList) {
            return StaffLocalizationHelper.LocalizeClientProfileGenUM(Channel.GetClientProfileSecondryReferenceDetailsUM(permissionState, officeGuid, clientGuidList));
        }

        public System.IAsyncResult BeginGetClientProfileSecondryReferenceDetailsUM(object permissionState, System.Guid officeGuid, System.Collections.Generic.List<System.Guid> clientGuidList, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetClientProfileSecondryReferenceDetailsUM(permissionState, officeGuid, clientGuidList, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.ClientProfileGenUM EndGetClientProfileSecondryReferenceDetailsUM(System.IAsyncResult result) {
            return StaffLocalizationHelper.LocalizeClientProfileGenUM(Channel.EndGetClientProfileSecondryReferenceDetailsUM(result));
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientMinimumInfo> GetAllActiveClientsWithMinimumDetails() {
            return Channel.GetAllActiveClientsWithMinimumDetails();
        }

        public System.IAsyncResult BeginGetAllActiveClientsWithMinimumDetails(System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetAllActiveClientsWithMinimumDetails(callback, asyncState);
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientMinimumInfo> EndGetAllActiveClientsWithMinimumDetails(System.IAsyncResult result) {
            return Channel.EndGetAllActiveClientsWithMinimumDetails(result);
        }

        public MELRILIX.Pfx.MDS.DataContracts.StaffProfileGenUM GetStaffProfileGeneralReferenceDetailsUM(object permissionState, bool checkPermissionFlag, System.Guid officeGuid, System.Guid[] staffGuidList) {
            return StaffLocalizationHelper.LocalizeStaffProfileGenUM(Channel.GetStaffProfileGeneralReferenceDetailsUM(permissionState, checkPermissionFlag, officeGuid, staffGuidList));
        }

        public System.IAsyncResult BeginGetStaffProfileGeneralReferenceDetailsUM(object permissionState, bool checkPermissionFlag, System.Guid officeGuid, System.Guid[] staffGuidList, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetStaffProfileGeneralReferenceDetailsUM(permissionState, checkPermissionFlag, officeGuid, staffGuidList, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.StaffProfileGenUM EndGetStaffProfileGeneralReferenceDetailsUM(System.IAsyncResult result) {
            return StaffLocalizationHelper.LocalizeStaffProfileGenUM(Channel.EndGetStaffProfileGeneralReferenceDetailsUM(result));
        }

        public MELRILIX.Pfx.MDS.DataContracts.ClientProfileARDetailsInfo GetClientProfileAdminReferenceDetailsUM() {
            return Channel.GetClientProfileAdminReferenceDetailsUM();
        }

        public System.IAsyncResult BeginGetClientProfileAdminReferenceDetailsUM(System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetClientProfileAdminReferenceDetailsUM(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.ClientProfileARDetailsInfo EndGetClientProfileAdminReferenceDetailsUM(System.IAsyncResult result) {
            return Channel.EndGetClientProfileAdminReferenceDetailsUM(result);
        }
        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.TeamStaffInfo> GetAllStaffForTeamCriteriaInfo() {
            return StaffLocalizationHelper.LocalizeTeamStaffInfo(Channel.GetAllStaffForTeamCriteriaInfo());
        }

        public System.IAsyncResult BeginGetAllStaffForTeamCriteriaInfo(System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetAllStaffForTeamCriteriaInfo(callback, asyncState);
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.TeamStaffInfo> EndGetAllStaffForTeamCriteriaInfo(System.IAsyncResult result) {
            return StaffLocalizationHelper.LocalizeTeamStaffInfo(Channel.EndGetAllStaffForTeamCriteriaInfo(result));
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.SimpleClientBaseInfo> GetClientGeneralTabDetails(System.Collections.Generic.List<System.Guid> clientGuidList) {
            return StaffLocalizationHelper.LocalizeSimpleClientBaseInfoForLocalDate(Channel.GetClientGeneralTabDetails(clientGuidList));
        }

        public System.IAsyncResult BeginGetClientGeneralTabDetails(System.Collections.Generic.List<System.Guid> clientGuidList, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetClientGeneralTabDetails(clientGuidList, callback, asyncState);
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.SimpleClientBaseInfo> EndGetClientGeneralTabDetails(System.IAsyncResult result) {
            return StaffLocalizationHelper.LocalizeSimpleClientBaseInfoForLocalDate(Channel.EndGetClientGeneralTabDetails(result));
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientGroupAssignments> GetClientGroupForAssignmentWithRecordCount(System.Guid clientGuid, MELRILIX.Pfx.MDS.DataContracts.PageParameter pageParameter, out long dbRecordCount) {
            return StaffLocalizationHelper.LocalizeClientGroupAssignmentsForLocalDate(Channel.GetClientGroupForAssignmentWithRecordCount(clientGuid, pageParameter, out dbRecordCount));
        }

        public System.IAsyncResult BeginGetClientGroupForAssignmentWithRecordCount(System.Guid clientGuid, MELRILIX.Pfx.MDS.DataContracts.PageParameter pageParameter, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetClientGroupForAssignmentWithRecordCount(clientGuid, pageParameter, callback, asyncState);
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientGroupAssignments> EndGetClientGroupForAssignmentWithRecordCount(out long dbRecordCount, System.IAsyncResult result) {
            return StaffLocalizationHelper.LocalizeClientGroupAssignmentsForLocalDate(Channel.EndGetClientGroupForAssignmentWithRecordCount(out dbRecordCount, result));
        }

        public bool ManageClientAssignments(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientAssignmentDetails> clientAssignments) {
            return Channel.ManageClientAssignments(clientAssignments);
        }

        public System.IAsyncResult BeginManageClientAssignments(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientAssignmentDetails> clientAssignments, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginManageClientAssignments(clientAssignments, callback, asyncState);
        }

        public bool EndManageClientAssignments(System.IAsyncResult result) {
            return Channel.EndManageClientAssignments(result);
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientGroupAssignments> GetAllAssignedClientGroups(System.Guid clientGuid) {
            return StaffLocalizationHelper.LocalizeClientGroupAssignmentsForLocalDate(Channel.GetAllAssignedClientGroups(clientGuid));
        }

        public System.IAsyncResult BeginGetAllAssignedClientGroups(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetAllAssignedClientGroups(clientGuid, callback, asyncState);
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientGroupAssignments> EndGetAllAssignedClientGroups(System.IAsyncResult result) {
            return StaffLocalizationHelper.LocalizeClientGroupAssignmentsForLocalDate(Channel.EndGetAllAssignedClientGroups(result));
        }

        public MELRILIX.Pfx.MDS.DataContracts.ClientGeneralTabInfoUM GetClientGeneralTabLookupLists(object permissionState, System.Collections.Generic.List<System.Guid> clientGuidList) {
            return Channel.GetClientGeneralTabLookupLists(permissionState, clientGuidList);
        }

        public System.IAsyncResult BeginGetClientGeneralTabLookupLists(object permissionState, System.Collections.Generic.List<System.Guid> clientGuidList, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetClientGeneralTabLookupLists(permissionState, clientGuidList, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.ClientGeneralTabInfoUM EndGetClientGeneralTabLookupLists(System.IAsyncResult result) {
            return Channel.EndGetClientGeneralTabLookupLists(result);
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.LookupInfo> GetAllCommonEntities(object entityName, long permissionIntId) {
            return Channel.GetAllCommonEntities(entityName, permissionIntId);
        }

        public System.IAsyncResult BeginGetAllCommonEntities(object entityName, long permissionIntId, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetAllCommonEntities(entityName, permissionIntId, callback, asyncState);
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.LookupInfo> EndGetAllCommonEntities(System.IAsyncResult result) {
            return Channel.EndGetAllCommonEntities(result);
        }

        public MELRILIX.Pfx.MDS.DataContracts.AddressPhoneEmailDetails GetClientAddressPhoneEmailDetails(System.Guid clientGuid) {
            return StaffLocalizationHelper.LocalizeAddressPhoneEmailDetails(Channel.GetClientAddressPhoneEmailDetails(clientGuid));
        }

        public System.IAsyncResult BeginGetClientAddressPhoneEmailDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetClientAddressPhoneEmailDetails(clientGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.AddressPhoneEmailDetails EndGetClientAddressPhoneEmailDetails(System.IAsyncResult result) {
            return StaffLocalizationHelper.LocalizeAddressPhoneEmailDetails(Channel.EndGetClientAddressPhoneEmailDetails(result));

        }

        public MELRILIX.Pfx.MDS.DataContracts.ClientCriteriaResult GetAllClientCriteriaResults(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientCriteriaEntity> criteriaList, System.Enum matchCriteria, int externalSourceId, bool exactMatchesOnly) {
            return Channel.GetAllClientCriteriaResults(criteriaList, matchCriteria, externalSourceId, exactMatchesOnly);
        }

        public System.IAsyncResult BeginGetAllClientCriteriaResults(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.ClientCriteriaEntity> criteriaList, System.Enum matchCriteria, int externalSourceId, bool exactMatchesOnly, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetAllClientCriteriaResults(criteriaList, matchCriteria, externalSourceId, exactMatchesOnly, callback, asyncState);
        }
        public MELRILIX.Pfx.MDS.DataContracts.ClientCriteriaResult EndGetAllClientCriteriaResults(System.IAsyncResult result) {
            return Channel.EndGetAllClientCriteriaResults(result);

        }

        public MELRILIX.Pfx.MDS.DataContracts.ClientDashboardDetails GetClientDashboardDetails(System.Guid clientGuid) {
            return ClientLocalizationHelper.LocalizeClientDashboardDetails(Channel.GetClientDashboardDetails(clientGuid));
        }

        public System.IAsyncResult BeginGetClientDashboardDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetClientDashboardDetails(clientGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.ClientDashboardDetails EndGetClientDashboardDetails(System.IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeClientDashboardDetails(Channel.EndGetClientDashboardDetails(result));
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.DeletedClient> GetDeletedClientList() {
            return Channel.GetDeletedClientList();
        }

        public System.IAsyncResult BeginGetDeletedClientList(System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetDeletedClientList(callback, asyncState);
        }

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.DeletedClient> EndGetDeletedClientList(System.IAsyncResult result) {
            return Channel.EndGetDeletedClientList(result);
        }

        public long GetClientCountsForDM() {
            return Channel.GetClientCountsForDM();
        }

        public System.IAsyncResult BeginGetClientCountsForDM(System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetClientCountsForDM(callback, asyncState);
        }

        public long EndGetClientCountsForDM(System.IAsyncResult result) {
            return Channel.EndGetClientCountsForDM(result);
        }
        public FeatureCollection GetAllFeatures() {
            return Channel.GetAllFeatures();
        }
        public FeatureCollection GetAllFeatureSettings() {
            return Channel.GetAllFeatureSettings();
        }
        public FeatureCollection GetAllFeatureSettingsByAccountNumber(int accountNumber) {
            return Channel.GetAllFeatureSettingsByAccountNumber(accountNumber);
        }
       
        public FeatureSetting GetFeatureSettings(int featureId) {
            return Channel.GetFeatureSettings(featureId);
        }
        public bool SaveFeatures(FeatureSetting featureSettingCollection) {
            return Channel.SaveFeatures(featureSettingCollection);
        }
        public FeatureCollection GetReportsDataForFM() {
            return Channel.GetReportsDataForFM();
        }

        public System.IAsyncResult BeginGetAllFeatureSettings(System.AsyncCallback callback, object asyncState) {
            return Channel.BeginGetAllFeatureSettings(callback, asyncState);
        }

        public FeatureCollection EndGetAllFeatureSettings(System.IAsyncResult result) {
            return Channel.EndGetAllFeatureSettings(result);
        }
        public LicenseCheckCollection LicenseDataForDashboardLinks(LicenseCheckCollection LicenseCheckCollection) {
            return Channel.LicenseDataForDashboardLinks(LicenseCheckCollection);
        }
    }
}


namespace MELRILIX.Pfx.MDS.Service.Client { 
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name = "ClientBaseList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "ClientBase")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ClientBaseList : System.Collections.Generic.List<ClientBase> {
        public ClientBaseList() {
        }
    }
}
