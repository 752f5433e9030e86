namespace MELRILIX.Pfx.MDS.Service.ClientGroup {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientAssignedClientGroupList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientAssignedClientGroup")]
    public class ClientAssignedClientGroupList : System.Collections.Generic.List<ClientAssignedClientGroup> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientGroupAssignmentCriteriaList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientGroupAssignmentCriteria")]
    public class ClientGroupAssignmentCriteriaList : System.Collections.Generic.List<ClientGroupAssignmentCriteria> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientGroupMembershipDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientGroupMembershipDetails")]
    public class ClientGroupMembershipDetailsList : System.Collections.Generic.List<ClientGroupMembershipDetails> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmOfficeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmOffice")]
    public class FirmOfficeList : System.Collections.Generic.List<FirmOffice> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmRegionList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmRegion")]
    public class FirmRegionList : System.Collections.Generic.List<FirmRegion> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmClientStaffAssignmentList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmClientStaffAssignment")]
    public class FirmClientStaffAssignmentList : System.Collections.Generic.List<FirmClientStaffAssignment> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmLineOfBusinessList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmLineOfBusiness")]
    public class FirmLineOfBusinessList : System.Collections.Generic.List<FirmLineOfBusiness> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmPrimaryServiceTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmPrimaryServiceType")]
    public class FirmPrimaryServiceTypeList : System.Collections.Generic.List<FirmPrimaryServiceType> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientGroupAssignmentDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientGroupAssignmentDetails")]
    public class ClientGroupAssignmentDetailsList : System.Collections.Generic.List<ClientGroupAssignmentDetails> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientGroupGeneralReferenceDetails", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Client.BusinessEntities")]
    public class ClientGroupGeneralReferenceDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria ClientGroupMembershipCriteriaField;
        
        private MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList ClientGroupMembershipDetailsField;
        
        private long RecordCountField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria ClientGroupMembershipCriteria {
            get {
                return this.ClientGroupMembershipCriteriaField;
            }
            set {
                this.ClientGroupMembershipCriteriaField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList ClientGroupMembershipDetails {
            get {
                return this.ClientGroupMembershipDetailsField;
            }
            set {
                this.ClientGroupMembershipDetailsField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long RecordCount {
            get {
                return this.RecordCountField;
            }
            set {
                this.RecordCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientGroupProfileSRDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/03/06/ClientGroupProfileSRDetails" +
        "")]
    public class ClientGroupProfileSRDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private MELRILIX.Pfx.MDS.Service.ClientGroup.FirmOfficeList FirmOfficeListField;
        
        private MELRILIX.Pfx.MDS.Service.ClientGroup.BusinessUnitSetUp BusinessUnitSetUpField;
        
        private MELRILIX.Pfx.MDS.Service.ClientGroup.FirmRegionList FirmRegionListField;
        
        private MELRILIX.Pfx.MDS.Service.ClientGroup.FirmClientStaffAssignmentList FirmClientStaffAssignmentListField;
        
        private MELRILIX.Pfx.MDS.Service.ClientGroup.FirmLineOfBusinessList FirmLineOfBusinessListField;
        
        private MELRILIX.Pfx.MDS.Service.ClientGroup.FirmPrimaryServiceTypeList FirmPrimaryServiceTypeListField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.ClientGroup.FirmOfficeList FirmOfficeList {
            get {
                return this.FirmOfficeListField;
            }
            set {
                this.FirmOfficeListField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public MELRILIX.Pfx.MDS.Service.ClientGroup.BusinessUnitSetUp BusinessUnitSetUp {
            get {
                return this.BusinessUnitSetUpField;
            }
            set {
                this.BusinessUnitSetUpField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MELRILIX.Pfx.MDS.Service.ClientGroup.FirmRegionList FirmRegionList {
            get {
                return this.FirmRegionListField;
            }
            set {
                this.FirmRegionListField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public MELRILIX.Pfx.MDS.Service.ClientGroup.FirmClientStaffAssignmentList FirmClientStaffAssignmentList {
            get {
                return this.FirmClientStaffAssignmentListField;
            }
            set {
                this.FirmClientStaffAssignmentListField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public MELRILIX.Pfx.MDS.Service.ClientGroup.FirmLineOfBusinessList FirmLineOfBusinessList {
            get {
                return this.FirmLineOfBusinessListField;
            }
            set {
                this.FirmLineOfBusinessListField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public MELRILIX.Pfx.MDS.Service.ClientGroup.FirmPrimaryServiceTypeList FirmPrimaryServiceTypeList {
            get {
                return this.FirmPrimaryServiceTypeListField;
            }
            set {
                this.FirmPrimaryServiceTypeListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ClientGroupServiceClient : System.ServiceModel.ClientBase<ClientGroupService>, ClientGroupService {
        
        public ClientGroupServiceClient() {
        }
        
        public ClientGroupServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ClientGroupServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClientGroupServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClientGroupServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ClientGroup CreateClientGroup(ClientGroup clientGroup) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroup(base.Channel.CreateClientGroup(clientGroup));
        }
        
        public System.IAsyncResult BeginCreateClientGroup(ClientGroup clientGroup, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateClientGroup(clientGroup, callback, asyncState);
        }
        
        public ClientGroup EndCreateClientGroup(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroup(base.Channel.EndCreateClientGroup(result));
        }
        
        public ClientGroup UpdateClientGroup(ClientGroup clientGroupRequest) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroup(base.Channel.UpdateClientGroup(clientGroupRequest));
        }
        
        public System.IAsyncResult BeginUpdateClientGroup(ClientGroup clientGroupRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateClientGroup(clientGroupRequest, callback, asyncState);
        }
        
        public ClientGroup EndUpdateClientGroup(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroup(base.Channel.EndUpdateClientGroup(result));
        }
        
        public bool IsClientGroupDuplicate(System.Guid firmGuid, string clientGroupName) {
            return base.Channel.IsClientGroupDuplicate(firmGuid, clientGroupName);
        }
        
        public System.IAsyncResult BeginIsClientGroupDuplicate(System.Guid firmGuid, string clientGroupName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsClientGroupDuplicate(firmGuid, clientGroupName, callback, asyncState);
        }
        
        public bool EndIsClientGroupDuplicate(System.IAsyncResult result) {
            return base.Channel.EndIsClientGroupDuplicate(result);
        }
        
        public ClientGroupList GetAllClientGroups() {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroupList(base.Channel.GetAllClientGroups());
        }
        
        public System.IAsyncResult BeginGetAllClientGroups(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllClientGroups(callback, asyncState);
        }
        
        public ClientGroupList EndGetAllClientGroups(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroupList(base.Channel.EndGetAllClientGroups(result));
        }

        public ClientGroupList GetAllClientGroupsForDM() {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroupList(base.Channel.GetAllClientGroupsForDM());
        }
        
        public System.IAsyncResult BeginGetAllClientGroupsForDM(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllClientGroupsForDM(callback, asyncState);
        }
        
        public ClientGroupList EndGetAllClientGroupsForDM(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroupList(base.Channel.EndGetAllClientGroupsForDM(result));
        }
        
        public ClientGroupList GetAllClientGroupsForFAM(out long recordCount, PaginationIdentity identity) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroupList(base.Channel.GetAllClientGroupsForFAM(out recordCount, identity));
        }
        
        public System.IAsyncResult BeginGetAllClientGroupsForFAM(PaginationIdentity identity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllClientGroupsForFAM(identity, callback, asyncState);
        }
        
        public ClientGroupList EndGetAllClientGroupsForFAM(out long recordCount, System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroupList(base.Channel.EndGetAllClientGroupsForFAM(out recordCount, result));
        }
        
        public ClientGroup GetClientGroupDetails(System.Guid clientGroupGuid) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroup(base.Channel.GetClientGroupDetails(clientGroupGuid));
        }
        
        public System.IAsyncResult BeginGetClientGroupDetails(System.Guid clientGroupGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientGroupDetails(clientGroupGuid, callback, asyncState);
        }
        
        public ClientGroup EndGetClientGroupDetails(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroup(base.Channel.EndGetClientGroupDetails(result));
        }
        
        public ClientAssignedClientGroupList GetClientAssignedClientGroups(System.Guid clientGuid) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroupList(base.Channel.GetClientAssignedClientGroups(clientGuid));
        }
        
        public System.IAsyncResult BeginGetClientAssignedClientGroups(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientAssignedClientGroups(clientGuid, callback, asyncState);
        }
        
        public ClientAssignedClientGroupList EndGetClientAssignedClientGroups(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientGroupList(base.Channel.EndGetClientAssignedClientGroups(result));
        }
        
        public ClientGroupAssignmentCriteriaList GetClientGroupAssignmentCriteriaDetails(System.Guid clientGuid) {
            return base.Channel.GetClientGroupAssignmentCriteriaDetails(clientGuid);
        }
        
        public System.IAsyncResult BeginGetClientGroupAssignmentCriteriaDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientGroupAssignmentCriteriaDetails(clientGuid, callback, asyncState);
        }
        
        public ClientGroupAssignmentCriteriaList EndGetClientGroupAssignmentCriteriaDetails(System.IAsyncResult result) {
            return base.Channel.EndGetClientGroupAssignmentCriteriaDetails(result);
        }
        
        public ClientGroupMembershipCriteriaResults ManageClientGroupClients(ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults) {
            ClientGroupMembershipCriteriaResults result = base.Channel.ManageClientGroupClients(clientGroupMembershipCriteriaResults);
            result.ClientGroupClients = MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientGroupClients(result.ClientGroupClients);
            return result;
        }
        
        public System.IAsyncResult BeginManageClientGroupClients(ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageClientGroupClients(clientGroupMembershipCriteriaResults, callback, asyncState);
        }
        
        public ClientGroupMembershipCriteriaResults EndManageClientGroupClients(System.IAsyncResult result) {
            ClientGroupMembershipCriteriaResults result1 = base.Channel.EndManageClientGroupClients(result);
            result1.ClientGroupClients = MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientGroupClients(result1.ClientGroupClients);
            return result1;
        }
        
        public ClientGroupMembershipCriteria GetClientGroupCriteria(System.Guid clientGroupGuid) {
            return base.Channel.GetClientGroupCriteria(clientGroupGuid);
        }
        
        public System.IAsyncResult BeginGetClientGroupCriteria(System.Guid clientGroupGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientGroupCriteria(clientGroupGuid, callback, asyncState);
        }
        
        public ClientGroupMembershipCriteria EndGetClientGroupCriteria(System.IAsyncResult result) {
            return base.Channel.EndGetClientGroupCriteria(result);
        }
        
        public ClientGroupMembershipDetailsList DefineClientGroupCriteria(out long recordCount, ClientGroupMembershipCriteria clientGroupCriteria, PaginationIdentity paginationIdentity) {
            return base.Channel.DefineClientGroupCriteria(out recordCount, clientGroupCriteria, paginationIdentity);
        }
        
        public System.IAsyncResult BeginDefineClientGroupCriteria(ClientGroupMembershipCriteria clientGroupCriteria, PaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDefineClientGroupCriteria(clientGroupCriteria, paginationIdentity, callback, asyncState);
        }
        
        public ClientGroupMembershipDetailsList EndDefineClientGroupCriteria(out long recordCount, System.IAsyncResult result) {
            return base.Channel.EndDefineClientGroupCriteria(out recordCount, result);
        }
        
        public ClientGroupClientList ManageClientClientGroups(System.Guid clientGuid, ClientGroupClientList clientGroupClientList) {
            return base.Channel.ManageClientClientGroups(clientGuid, clientGroupClientList);
        }
        
        public System.IAsyncResult BeginManageClientClientGroups(System.Guid clientGuid, ClientGroupClientList clientGroupClientList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageClientClientGroups(clientGuid, clientGroupClientList, callback, asyncState);
        }
        
        public ClientGroupClientList EndManageClientClientGroups(System.IAsyncResult result) {
            return base.Channel.EndManageClientClientGroups(result);
        }
        
        public ClientGroupMembershipCriteriaResults GetClientGroupClients(ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults) {
            ClientGroupMembershipCriteriaResults result = base.Channel.GetClientGroupClients(clientGroupMembershipCriteriaResults);
            result.ClientGroupClients = MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientGroupClients(result.ClientGroupClients);
            return result;
        }
        
        public System.IAsyncResult BeginGetClientGroupClients(ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientGroupClients(clientGroupMembershipCriteriaResults, callback, asyncState);
        }
        
        public ClientGroupMembershipCriteriaResults EndGetClientGroupClients(System.IAsyncResult result) {
            ClientGroupMembershipCriteriaResults result1 = base.Channel.EndGetClientGroupClients(result);
            result1.ClientGroupClients = MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientGroupClients(result1.ClientGroupClients);
            return result1;
        }
        
        public ClientGroupGeneralReferenceDetails GetClientGroupProfileGeneralReferenceDetails(System.Guid clientGroupGuid, PaginationIdentity paginationIdentity) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientGroupGeneralReferenceDetails(base.Channel.GetClientGroupProfileGeneralReferenceDetails(clientGroupGuid, paginationIdentity));
        }
        
        public System.IAsyncResult BeginGetClientGroupProfileGeneralReferenceDetails(System.Guid clientGroupGuid, PaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientGroupProfileGeneralReferenceDetails(clientGroupGuid, paginationIdentity, callback, asyncState);
        }
        
        public ClientGroupGeneralReferenceDetails EndGetClientGroupProfileGeneralReferenceDetails(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientGroupGeneralReferenceDetails(base.Channel.EndGetClientGroupProfileGeneralReferenceDetails(result));
        }
        
        public ClientGroupProfileSRDetails GetClientGroupProfileSecondaryReferenceDetails() {
            return base.Channel.GetClientGroupProfileSecondaryReferenceDetails();
        }
        
        public System.IAsyncResult BeginGetClientGroupProfileSecondaryReferenceDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientGroupProfileSecondaryReferenceDetails(callback, asyncState);
        }
        
        public ClientGroupProfileSRDetails EndGetClientGroupProfileSecondaryReferenceDetails(System.IAsyncResult result) {
            return base.Channel.EndGetClientGroupProfileSecondaryReferenceDetails(result);
        }
        
        public bool ManageClientGroupAssignments(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentDetailsList clientGroupAssignments) {
            return base.Channel.ManageClientGroupAssignments(clientGroupAssignments);
        }
        
        public System.IAsyncResult BeginManageClientGroupAssignments(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentDetailsList clientGroupAssignments, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageClientGroupAssignments(clientGroupAssignments, callback, asyncState);
        }
        
        public bool EndManageClientGroupAssignments(System.IAsyncResult result) {
            return base.Channel.EndManageClientGroupAssignments(result);
        }
        
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList GetAllClientGroupAssignedDetails(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria criteria) {
            return base.Channel.GetAllClientGroupAssignedDetails(criteria);
        }
        
        public System.IAsyncResult BeginGetAllClientGroupAssignedDetails(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria criteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllClientGroupAssignedDetails(criteria, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList EndGetAllClientGroupAssignedDetails(System.IAsyncResult result) {
            return base.Channel.EndGetAllClientGroupAssignedDetails(result);
        }
    }
}
