namespace MELRILIX.Pfx.MDS.Service.Staff
{
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using MELRILIX.Pfx.MDS;
    using MELRILIX.Pfx.MDS.DataContracts;

    /// <summary>
    /// Represent type of service client
    /// </summary>
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    public class StaffServiceClient : ClientBase<StaffService>, StaffService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StaffServiceClient"/> class.
        /// </summary>
        public StaffServiceClient()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StaffServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">Parameter represent end point name</param>
        public StaffServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StaffServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">Parameter represent end point name</param>
        /// <param name="remoteAddress">Parameter represent service hosted endpoint</param>
        public StaffServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StaffServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">Parameter represent endpoint name</param>
        /// <param name="remoteAddress">Parameter represent address</param>
        public StaffServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StaffServiceClient"/> class.
        /// </summary>
        /// <param name="binding">Parameter represent WCF binding</param>
        /// <param name="remoteAddress">Parameter represent address</param>
        public StaffServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Method to get Office History Details of the staff
        /// </summary>
        /// <param name="staffGuid"> Parameter represent staff guid </param>
        /// <returns> List of staff office history details </returns>
        public HistoricalDataForOfficeAndBUList GetStaffOfficeHistoryDetails(Guid staffGuid)
        {
            return this.Channel.GetStaffOfficeHistoryDetails(staffGuid);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetStaffOfficeHistoryDetails"/>
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetStaffOfficeHistoryDetails(Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetStaffOfficeHistoryDetails(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="HistoricalDataForOfficeAndBUList"/> </returns>
        public HistoricalDataForOfficeAndBUList EndGetStaffOfficeHistoryDetails(IAsyncResult result)
        {
            return this.Channel.EndGetStaffOfficeHistoryDetails(result);
        }

        /// <summary>
        /// Method to get BU History Details of the staff
        /// </summary>
        /// <param name="staffGuid"> Parameter represent staff guid </param>
        /// <returns> List of staff business unit history details </returns>
        public HistoricalDataForOfficeAndBUList GetStaffBusinessUnitHistoryDetails(Guid staffGuid)
        {
            return this.Channel.GetStaffBusinessUnitHistoryDetails(staffGuid);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetStaffBusinessUnitHistoryDetails"/>
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetStaffBusinessUnitHistoryDetails(Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetStaffBusinessUnitHistoryDetails(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="HistoricalDataForOfficeAndBUList"/> </returns>
        public HistoricalDataForOfficeAndBUList EndGetStaffBusinessUnitHistoryDetails(IAsyncResult result)
        {
            return this.Channel.EndGetStaffBusinessUnitHistoryDetails(result);
        }

        /// <summary>
        /// Method to get details of staff based on area of expertise, area of expertise level, and firm position
        /// </summary>
        /// <param name="areaOfExpertiseGuid">Area of expertise guid</param>
        /// <param name="areaOfExpertiseLevelGuid">Area of expertise level guid</param>
        /// <param name="firmPositionGuid">Firm position guid</param>
        /// <returns>staff details based on the criteria</returns>
        public StaffList GetAllStaffForComplexLookup(Guid areaOfExpertiseGuid, Guid areaOfExpertiseLevelGuid, Guid firmPositionGuid)
        {
            return this.Channel.GetAllStaffForComplexLookup(areaOfExpertiseGuid, areaOfExpertiseLevelGuid, firmPositionGuid);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetAllStaffForComplexLookup"/>
        /// </summary>
        /// <param name="areaOfExpertiseGuid">Area of expertise guid</param>
        /// <param name="areaOfExpertiseLevelGuid">Area of expertise level guid</param>
        /// <param name="firmPositionGuid">Firm position guid</param>
        /// <param name="callback">Callback method name </param>
        /// <param name="asyncState">An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetAllStaffForComplexLookup(Guid areaOfExpertiseGuid, Guid areaOfExpertiseLevelGuid, Guid firmPositionGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetAllStaffForComplexLookup(areaOfExpertiseGuid, areaOfExpertiseLevelGuid, firmPositionGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffList"/> </returns>
        public StaffList EndGetAllStaffForComplexLookup(IAsyncResult result)
        {
            return this.Channel.EndGetAllStaffForComplexLookup(result);
        }

        /// <summary>
        /// Method to get details of staff based on team guid
        /// </summary>
        /// <param name="teamGuid">Parameter represents team guid to be passed</param>
        /// <returns>List of staffs</returns>
        public TeamMemberRoleDetailList GetAllStaffForTeam(Guid teamGuid)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeTeamMemberRoleDetail(this.Channel.GetAllStaffForTeam(teamGuid));
        }

        /// <summary>
        /// Begin operation of  <see cref="GetAllStaffForTeam"/>
        /// </summary>
        /// <param name="teamGuid">Team guid to be passed </param>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetAllStaffForTeam(Guid teamGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetAllStaffForTeam(teamGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="TeamMemberRoleDetailList"/> </returns>
        public TeamMemberRoleDetailList EndGetAllStaffForTeam(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeTeamMemberRoleDetail(this.Channel.EndGetAllStaffForTeam(result));
        }

        /// <summary>
        /// Method to fetch staff list for Organizational team criteria
        /// </summary>
        /// <returns>List of staffs</returns>
        public TeamStaffList GetAllStaffForTeamCriteria()
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeTeamStaff(this.Channel.GetAllStaffForTeamCriteria());
        }

        /// <summary>
        /// Begin operation of  <see cref="GetAllStaffForTeamCriteria"/>
        /// </summary>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetAllStaffForTeamCriteria(AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetAllStaffForTeamCriteria(callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="TeamStaffList"/> </returns>
        public TeamStaffList EndGetAllStaffForTeamCriteria(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeTeamStaff(this.Channel.EndGetAllStaffForTeamCriteria(result));
        }

        /// <summary>
        /// Method to reset staff's email sent flag for active directory
        /// </summary>
        /// <returns>reset staff response</returns>
        public StaffList ResetStaffEmailSentFlagForAD()
        {
            return this.Channel.ResetStaffEmailSentFlagForAD();
        }

        /// <summary>
        /// Begin operation of  <see cref="ResetStaffEmailSentFlagForAD"/>
        /// </summary>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginResetStaffEmailSentFlagForAD(AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginResetStaffEmailSentFlagForAD(callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffList"/> </returns>
        public StaffList EndResetStaffEmailSentFlagForAD(IAsyncResult result)
        {
            return this.Channel.EndResetStaffEmailSentFlagForAD(result);
        }

        /// <summary>
        /// Method to get reference details
        /// </summary>
        /// <returns>Team profile reference details</returns>
        public TeamProfileSRDetails GetTeamProfileSecondaryReferenceDetails()
        {
            return this.Channel.GetTeamProfileSecondaryReferenceDetails();
        }

        /// <summary>
        /// Begin operation of  <see cref="GetTeamProfileSecondaryReferenceDetails"/>
        /// </summary>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetTeamProfileSecondaryReferenceDetails(AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetTeamProfileSecondaryReferenceDetails(callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="TeamProfileSRDetails"/> </returns>
        public TeamProfileSRDetails EndGetTeamProfileSecondaryReferenceDetails(IAsyncResult result)
        {
            return this.Channel.EndGetTeamProfileSecondaryReferenceDetails(result);
        }

        /// <summary>
        /// Method to get list of Reporting Managers
        /// </summary>
        /// <returns>list of staffs</returns>
        public SimpleStaffBaseList GetReportingManagers()
        {
            return this.Channel.GetReportingManagers();
        }

        /// <summary>
        /// Begin operation of  <see cref="GetReportingManagers"/>
        /// </summary>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetReportingManagers(AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetReportingManagers(callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> List of staff <see cref="SimpleStaffBaseList"/> </returns>
        public SimpleStaffBaseList EndGetReportingManagers(IAsyncResult result)
        {
            return this.Channel.EndGetReportingManagers(result);
        }

        /// <summary>
        /// Method to get reference data for staff profile administrative details
        /// </summary>
        /// <returns>Staff profile administrative reference details</returns>
        public StaffProfileAdministrativeDetails GetStaffProfileAdministrativeReferenceDetails()
        {
            return this.Channel.GetStaffProfileAdministrativeReferenceDetails();
        }

        /// <summary>
        /// Begin operation of  <see cref="GetStaffProfileAdministrativeReferenceDetails"/>
        /// </summary>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetStaffProfileAdministrativeReferenceDetails(AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetStaffProfileAdministrativeReferenceDetails(callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> List of staff <see cref="StaffProfileAdministrativeDetails"/> </returns>
        public StaffProfileAdministrativeDetails EndGetStaffProfileAdministrativeReferenceDetails(IAsyncResult result)
        {
            return this.Channel.EndGetStaffProfileAdministrativeReferenceDetails(result);
        }

        /// <summary>
        /// Method to check staff is reporting manager
        /// </summary>
        /// <param name="staffGuid"> staff guid to be passed </param>
        /// <returns>staff is reporting manager response</returns>
        public bool IsStaffReportingManager(Guid staffGuid)
        {
            return this.Channel.IsStaffReportingManager(staffGuid);
        }

        /// <summary>
        /// Begin operation of  <see cref="IsStaffReportingManager"/>
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginIsStaffReportingManager(Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginIsStaffReportingManager(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="bool"/> </returns>
        public bool EndIsStaffReportingManager(IAsyncResult result)
        {
            return this.Channel.EndIsStaffReportingManager(result);
        }

        /// <summary>
        /// Method to get staff basic information (with pagination for DM page )
        /// </summary>
        /// <param name="pageIndex">Parameter represents the page number of the list</param>
        /// <param name="pageSize">Parameter represents the page size</param>
        /// <returns>Staff basic information</returns>
        public StaffBasicDetailsList GetStaffMinimumDetailsForDM(long pageIndex, long pageSize)
        {
            return this.Channel.GetStaffMinimumDetailsForDM(pageIndex, pageSize);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetStaffMinimumDetailsForDM"/>
        /// </summary>
        /// <param name="pageIndex">Page index to be passed </param>
        /// <param name="pageSize">Page size to be passed </param>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetStaffMinimumDetailsForDM(long pageIndex, long pageSize, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetStaffMinimumDetailsForDM(pageIndex, pageSize, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffBasicDetailsList"/> </returns>
        public StaffBasicDetailsList EndGetStaffMinimumDetailsForDM(IAsyncResult result)
        {
            return this.Channel.EndGetStaffMinimumDetailsForDM(result);
        }

        /// <summary>
        /// Method to get staff Time Stamps
        /// </summary>
        /// <param name="staffGuids"> staff guids to be passed </param>
        /// <returns> List of staff identity details </returns>
        public StaffIdentityList GetStaffTimeStamps(guidList staffGuids)
        {
            return this.Channel.GetStaffTimeStamps(staffGuids);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetStaffTimeStamps"/>
        /// </summary>
        /// <param name="staffGuids">staff guids to be passed </param>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetStaffTimeStamps(guidList staffGuids, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetStaffTimeStamps(staffGuids, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffIdentityList"/> </returns>
        public StaffIdentityList EndGetStaffTimeStamps(IAsyncResult result)
        {
            return this.Channel.EndGetStaffTimeStamps(result);
        }

        /// <summary>
        /// Method to Manage StaffReportingManagerList
        /// </summary>
        /// <param name="staffReportingManagerList"> Parameter represent StaffReportingManagerList </param>
        /// <returns> StaffReportingManagerList Result </returns>
        public StaffReportingManagerList ManageStaffReportingManagers(StaffReportingManagerList staffReportingManagerList)
        {
            return this.Channel.ManageStaffReportingManagers(staffReportingManagerList);
        }

        /// <summary>
        /// Begin operation of  <see cref="ManageStaffReportingManagers(StaffReportingManagerList)"/>
        /// </summary>
        /// <param name="staffReportingManagerList"> Parameter represent StaffReportingManagerList </param>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginManageStaffReportingManagers(StaffReportingManagerList staffReportingManagerList, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginManageStaffReportingManagers(staffReportingManagerList, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffReportingManagerList"/>  </returns>
        public StaffReportingManagerList EndManageStaffReportingManagers(IAsyncResult result)
        {
            return this.Channel.EndManageStaffReportingManagers(result);
        }

        /// <summary>
        /// Method to get office and business unit details in hierarchical structure
        /// </summary>
        /// <param name="permissionState">Parameter represent permission state</param>
        /// <returns>Office and business unit details</returns>
        public OfficeAndBusinessUnitDetails GetOfficesAndBusinessUnits(object permissionState)
        {
            return this.Channel.GetOfficesAndBusinessUnits(permissionState);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetOfficesAndBusinessUnits"/>
        /// </summary>
        /// <param name="permissionState">Parameter represent permission state</param>
        /// <param name="callback">Parameter represent a callback</param>
        /// <param name="asyncState">Parameter represent asynchronous state</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetOfficesAndBusinessUnits(object permissionState, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetOfficesAndBusinessUnits(permissionState, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="GetOfficesAndBusinessUnits"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns>Parameter represents result of service call as OfficeAndBusinessUnitDetails</returns>
        public OfficeAndBusinessUnitDetails EndGetOfficesAndBusinessUnits(IAsyncResult result)
        {
            return this.Channel.EndGetOfficesAndBusinessUnits(result);
        }

        /// <summary>
        /// Method to get office and business unit details in hierarchical structure for a user
        /// </summary>
        /// <param name="permissionId">Permission Id</param>
        /// <returns>Office and business unit details</returns>
        public OfficeAndBusinessUnitDetails GetOfficesAndBusinessUnitsForUser(long permissionId)
        {
            return this.Channel.GetOfficesAndBusinessUnitsForUser(permissionId);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetOfficesAndBusinessUnitsForUser"/>
        /// </summary>
        /// <param name="permissionId">Permission Id</param>
        /// <param name="callback">Parameter represent a callback</param>
        /// <param name="asyncState">Parameter represent asynchronous state</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetOfficesAndBusinessUnitsForUser(long permissionId, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetOfficesAndBusinessUnitsForUser(permissionId, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="GetOfficesAndBusinessUnitsForUser"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns>Parameter represents result of service call as OfficeAndBusinessUnitDetails</returns>
        public OfficeAndBusinessUnitDetails EndGetOfficesAndBusinessUnitsForUser(IAsyncResult result)
        {
            return this.Channel.EndGetOfficesAndBusinessUnitsForUser(result);
        }

        /// <summary>
        /// Method to create new staff.
        /// </summary>
        /// <param name="request">Parameter representing new staff to be created.</param>
        /// <returns>Newly created staff member with guid populated</returns>
        public Staff CreateStaff(Staff request)
        {
            request.Language = System.Globalization.CultureInfo.CurrentCulture.Name;
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffAddresses(this.Channel.CreateStaff(request));
        }

        /// <summary>
        /// Begin operation of  <see cref="CreateStaff"/>
        /// </summary>
        /// <param name="request">request of type <see cref="Staff"/></param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginCreateStaff(Staff request, AsyncCallback callback, object asyncState)
        {
            request.Language = System.Globalization.CultureInfo.CurrentCulture.Name;
            return this.Channel.BeginCreateStaff(request, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="Staff"/> </returns>
        public Staff EndCreateStaff(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffAddresses(this.Channel.EndCreateStaff(result));
        }

        /// <summary>
        /// Method to update staff.
        /// </summary>
        /// <param name="staffList">Parameter representing staff to be updated.</param>
        /// <returns>Updated Staff response</returns>
        public StaffList UpdateStaff(StaffList staffList)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffListAddresses(this.Channel.UpdateStaff(staffList));
        }

        /// <summary>
        /// Method to update a staff with predefined timestamp
        /// </summary>
        /// <param name="staff">parameter representing staff to be updated</param>
        /// <returns>updated staff response</returns>
        public Staff UpdateStaffV2(Staff staff)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffListAddresses(this.Channel.UpdateStaffV2(staff));
        }

        /// <summary>
        /// Begin operation of  <see cref="UpdateStaff"/>
        /// </summary>
        /// <param name="staffList">request of type <see cref="StaffList"/></param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginUpdateStaff(StaffList staffList, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginUpdateStaff(staffList, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffList"/> </returns>
        public StaffList EndUpdateStaff(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffListAddresses(this.Channel.EndUpdateStaff(result));
        }

        /// <summary>
        /// Editing multilpe staffs
        /// </summary>
        /// <param name="multipleStaffRequest">a parameter of type <see cref="MultipleStaffBase"/></param>
        /// <returns>multutiple staff response</returns>
        public MultipleStaffUpdResult EditMultipleStaffSimultaneously(MultipleStaffBase multipleStaffRequest)
        {
            return this.Channel.EditMultipleStaffSimultaneously(multipleStaffRequest);
        }

        /// <summary>
        /// Begin operation of  <see cref="EditMultipleStaffSimultaneously"/>
        /// </summary>
        /// <param name="multipleStaffRequest">request of type <see cref="MultipleStaffBase"/></param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginEditMultipleStaffSimultaneously(MultipleStaffBase multipleStaffRequest, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginEditMultipleStaffSimultaneously(multipleStaffRequest, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="MultipleStaffUpdResult"/> </returns>
        public MultipleStaffUpdResult EndEditMultipleStaffSimultaneously(IAsyncResult result)
        {
            return this.Channel.EndEditMultipleStaffSimultaneously(result);
        }

        /// <summary>
        /// Method to delete staff. Deletes the staff entity to which the guid/Unique Identifier passed to it belongs.
        /// </summary>
        /// <param name="staffRequest">Parameter representing the staff whose details are to be deleted</param>
        public void DeleteStaff(Staff staffRequest)
        {
            this.Channel.DeleteStaff(staffRequest);
        }

        /// <summary>
        /// Begin operation of  <see cref="DeleteStaff"/>
        /// </summary>
        /// <param name="staffRequest">request of type <see cref="Staff"/></param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginDeleteStaff(Staff staffRequest, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginDeleteStaff(staffRequest, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        public void EndDeleteStaff(IAsyncResult result)
        {
            this.Channel.EndDeleteStaff(result);
        }

        /// <summary>
        /// Gets details of a single staff entity - the one to which the guid/Unique identifier passed to it belongs.
        /// </summary>
        /// <param name="staffGuid">Parameter representing the unique identifier (guid) of the staff to be retrieved</param>
        /// <returns>Details of the staff</returns>
        public Staff GetStaff(Guid staffGuid)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffAddresses(this.Channel.GetStaff(staffGuid));
        }

        /// <summary>
        /// Begin operation of  <see cref="GetStaff"/>
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed to get a single staff</param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetStaff(Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetStaff(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="Staff"/> </returns>
        public Staff EndGetStaff(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffAddresses(this.Channel.EndGetStaff(result));
        }

        /// <summary>
        /// Method to get minimum staff information
        /// </summary>
        /// <returns> List of staffs </returns>
        public SimpleStaffBaseList GetMinimumStaffDetails()
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeSimpleStaffBase(this.Channel.GetMinimumStaffDetails());
        }

        /// <summary>
        /// Begin operation of  <see cref="GetMinimumStaffDetails"/>
        /// </summary>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetMinimumStaffDetails(AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetMinimumStaffDetails(callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> List of staff <see cref="SimpleStaffBaseList"/> </returns>
        public SimpleStaffBaseList EndGetMinimumStaffDetails(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeSimpleStaffBase(this.Channel.EndGetMinimumStaffDetails(result));
        }

        /// <summary>
        /// Method to get minimum staff information for client
        /// </summary>
        /// <returns> List of staffs </returns>
        public SimpleStaffBaseList GetMinimumStaffDetailsForClient()
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeSimpleStaffBase(this.Channel.GetMinimumStaffDetailsForClient());
        }

        /// <summary>
        /// Begin operation of  <see cref="GetMinimumStaffDetailsForClient"/>
        /// </summary>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetMinimumStaffDetailsForClient(AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetMinimumStaffDetailsForClient(callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> List of staff <see cref="SimpleStaffBaseList"/> </returns>
        public SimpleStaffBaseList EndGetMinimumStaffDetailsForClient(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeSimpleStaffBase(this.Channel.EndGetMinimumStaffDetailsForClient(result));
        }

        /// <summary>
        /// Method to get minimum staff information for client with pagination
        /// </summary>
        /// <param name="pageIndex">Parameter represents the page number of the list</param>
        /// <param name="pageSize">Parameter represents the page size</param>
        /// <returns> List of staffs </returns>
        public SimpleStaffBaseList GetMinimumStaffDetailsForClientWithPagination(long pageIndex, long pageSize)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeSimpleStaffBase(this.Channel.GetMinimumStaffDetailsForClientWithPagination(pageIndex, pageSize));
        }

        /// <summary>
        /// Begin operation of  <see cref="GetMinimumStaffDetailsForClientWithPagination"/>
        /// </summary>
        /// <param name="pageIndex">Parameter represents the page number of the list</param>
        /// <param name="pageSize">Parameter represents the page size</param>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetMinimumStaffDetailsForClientWithPagination(long pageIndex, long pageSize, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetMinimumStaffDetailsForClientWithPagination(pageIndex, pageSize, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> List of staff <see cref="SimpleStaffBaseList"/> </returns>
        public SimpleStaffBaseList EndGetMinimumStaffDetailsForClientWithPagination(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeSimpleStaffBase(this.Channel.EndGetMinimumStaffDetailsForClientWithPagination(result));
        }

        /// <summary>
        /// Method to get all staffs.
        /// </summary>
        /// <param name="criteria">A parameter representing the filter to be retrieved</param>
        /// <returns>List of staffs</returns>
        public StaffList GetAllStaff(QueryCriteria criteria)
        {
            return this.Channel.GetAllStaff(criteria);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetAllStaff"/>
        /// </summary>
        /// <param name="criteria">criteria to be passed </param>
        /// <param name="callback">Callback method name </param>
        /// <param name="asyncState">An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetAllStaff(QueryCriteria criteria, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetAllStaff(criteria, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffList"/> </returns>
        public StaffList EndGetAllStaff(IAsyncResult result)
        {
            return this.Channel.EndGetAllStaff(result);
        }

        /// <summary>
        /// Method to get list of all active staffs.
        /// </summary>
        /// <returns>List of Active staffs</returns>
        public StaffList GetAllActiveStaff()
        {
            return this.Channel.GetAllActiveStaff();
        }

        /// <summary>
        /// Begin operation of  <see cref="GetAllActiveStaff"/>
        /// </summary>
        /// <param name="callback">Callback method name</param>
        /// <param name="asyncState">An object declared as async state</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetAllActiveStaff(AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetAllActiveStaff(callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffList"/> </returns>
        public StaffList EndGetAllActiveStaff(IAsyncResult result)
        {
            return this.Channel.EndGetAllActiveStaff(result);
        }

        /// <summary>
        /// Method to check if staff is duplicate
        /// </summary>
        /// <param name="staffID">A parameter representing staff id</param>
        /// <returns>True if the staff is duplicate</returns>
        public bool IsStaffDuplicate(string staffID)
        {
            return this.Channel.IsStaffDuplicate(staffID);
        }

        /// <summary>
        /// Begin operation of  <see cref="IsStaffDuplicate"/>
        /// </summary>
        /// <param name="staffID">A parameter representing staff id</param>
        /// <param name="callback">Callback method name</param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginIsStaffDuplicate(string staffID, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginIsStaffDuplicate(staffID, callback, asyncState);
        }

        /// <summary>
        /// Method to get all reporting manager for specific firm entity
        /// </summary>
        /// <param name="firmEntityObject">Parameter represents the firm entity type</param>
        /// <param name="homeOfficeGuid">Parameter represents the HomeOfficeGuid</param>
        /// <returns>the staff in reporting manager result</returns>
        public SimpleStaffBaseList GetAllReportingManagers(FirmEntityObject firmEntityObject, Guid homeOfficeGuid)
        {
            return this.Channel.GetAllReportingManagers(firmEntityObject, homeOfficeGuid);
        }

        /// <summary>
        /// End operation of  <see cref="IsStaffDuplicate"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="bool"/> </returns>
        public bool EndIsStaffDuplicate(IAsyncResult result)
        {
            return this.Channel.EndIsStaffDuplicate(result);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetAllReportingManagers"/>
        /// </summary>
        /// <param name="firmEntityObject">Parameter representing the firm entity type</param>
        /// <param name="homeOfficeGuid">Parameter represents the HomeOfficeGuid</param>
        /// <param name="callback">Callback method name</param>
        /// <param name="asyncState">An object declared as async state</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetAllReportingManagers(FirmEntityObject firmEntityObject, Guid homeOfficeGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetAllReportingManagers(firmEntityObject, homeOfficeGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="SimpleStaffBaseList"/> </returns>
        public SimpleStaffBaseList EndGetAllReportingManagers(IAsyncResult result)
        {
            return this.Channel.EndGetAllReportingManagers(result);
        }

        /// <summary>
        /// Method to get user details corresponding to the staff
        /// </summary>
        /// <param name="staffGuid"> staff guid to be passed </param>
        /// <returns>Staff user details</returns>
        public StaffUserDetails IsStaffUser(Guid staffGuid)
        {
            return this.Channel.IsStaffUser(staffGuid);
        }

        /// <summary>
        /// Begin operation of  <see cref="IsStaffUser"/>
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <param name="callback">Callback method name</param>
        /// <param name="asyncState">An object declared as async state</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginIsStaffUser(Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginIsStaffUser(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffUserDetails"/> </returns>
        public StaffUserDetails EndIsStaffUser(IAsyncResult result)
        {
            return this.Channel.EndIsStaffUser(result);
        }

        /// <summary>
        /// Method to Create / Update / Delete team staff.
        /// </summary>
        /// <param name="teamStaffRequest">Parameter representing the Team staff related operation</param>
        /// <returns>Result ID and Message</returns>
        public TeamStaff ManageTeamStaff(TeamStaff teamStaffRequest)
        {
            return this.Channel.ManageTeamStaff(teamStaffRequest);
        }

        /// <summary>
        /// Begin operation of  <see cref="ManageTeamStaff"/>
        /// </summary>
        /// <param name="teamStaffRequest">teamStaff guid to be passed </param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginManageTeamStaff(TeamStaff teamStaffRequest, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginManageTeamStaff(teamStaffRequest, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="TeamStaff"/> </returns>
        public TeamStaff EndManageTeamStaff(IAsyncResult result)
        {
            return this.Channel.EndManageTeamStaff(result);
        }

        /// <summary>
        /// method to get Staff assigned team assignment criteria details
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <returns>Staff teams assignment result</returns>
        public StaffTeamAssignmentCriteriaDetailList GetStaffTeamAssignmentCriteriaDetails(Guid staffGuid)
        {
            return this.Channel.GetStaffTeamAssignmentCriteriaDetails(staffGuid);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetStaffTeamAssignmentCriteriaDetails"/>
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetStaffTeamAssignmentCriteriaDetails(Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetStaffTeamAssignmentCriteriaDetails(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffTeamAssignmentCriteriaDetailList"/> </returns>
        public StaffTeamAssignmentCriteriaDetailList EndGetStaffTeamAssignmentCriteriaDetails(IAsyncResult result)
        {
            return this.Channel.EndGetStaffTeamAssignmentCriteriaDetails(result);
        }

        /// <summary>
        /// Method to get Staff assigned team.
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <returns>Staff teams assignment result</returns>
        public StaffAssignedTeamList GetStaffAssignedTeams(Guid staffGuid)
        {
            return this.Channel.GetStaffAssignedTeams(staffGuid);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetStaffAssignedTeams"/>
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetStaffAssignedTeams(Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetStaffAssignedTeams(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffAssignedTeamList"/> </returns>
        public StaffAssignedTeamList EndGetStaffAssignedTeams(IAsyncResult result)
        {
            return this.Channel.EndGetStaffAssignedTeams(result);
        }

        /// <summary>
        /// Method to Create / Update / Delete Staff team roles.
        /// </summary>
        /// <param name="staffTeamRolesRequest">Parameter represent the operation related to team staff roles </param>
        /// <returns>Result ID and Message</returns>
        public StaffTeamRoles ManageStaffTeamRoles(StaffTeamRoles staffTeamRolesRequest)
        {
            return this.Channel.ManageStaffTeamRoles(staffTeamRolesRequest);
        }

        /// <summary>
        /// Begin operation of  <see cref="ManageStaffTeamRoles"/>
        /// </summary>
        /// <param name="staffTeamRolesRequest">staffTeamRolesRequest guid to be passed </param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginManageStaffTeamRoles(StaffTeamRoles staffTeamRolesRequest, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginManageStaffTeamRoles(staffTeamRolesRequest, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffTeamRoles"/> </returns>
        public StaffTeamRoles EndManageStaffTeamRoles(IAsyncResult result)
        {
            return this.Channel.EndManageStaffTeamRoles(result);
        }

        /// <summary>
        /// Method to get organizational teams for staff
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <returns>list of teams</returns>
        public TeamList GetOrganizationalTeamsForStaff(Guid staffGuid)
        {
            return this.Channel.GetOrganizationalTeamsForStaff(staffGuid);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetOrganizationalTeamsForStaff"/>
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetOrganizationalTeamsForStaff(Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetOrganizationalTeamsForStaff(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="TeamList"/></returns>
        public TeamList EndGetOrganizationalTeamsForStaff(IAsyncResult result)
        {
            return this.Channel.EndGetOrganizationalTeamsForStaff(result);
        }

        /// <summary>
        /// Method to Create staff note
        /// </summary>
        /// <param name="staffNotesRequest">Parameter represent collection of Staff note </param>
        /// <returns>Result ID and Message</returns>
        public StaffNoteList CreateStaffNotes(StaffNoteList staffNotesRequest)
        {
            return this.Channel.CreateStaffNotes(staffNotesRequest);
        }

        /// <summary>
        /// Begin operation of  <see cref="CreateStaffNotes"/>
        /// </summary>
        /// <param name="staffNotesRequest">staffNotes guid to be passed </param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginCreateStaffNotes(StaffNoteList staffNotesRequest, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginCreateStaffNotes(staffNotesRequest, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffNoteList"/> </returns>
        public StaffNoteList EndCreateStaffNotes(IAsyncResult result)
        {
            return this.Channel.EndCreateStaffNotes(result);
        }

        /// <summary>
        /// Method to Update staff note
        /// </summary>
        /// <param name="staffNotesRequest">Parameter represent collection of Staff note </param>
        /// <returns>Result ID and Message</returns>
        public StaffNoteList UpdateStaffNotes(StaffNoteList staffNotesRequest)
        {
            return this.Channel.UpdateStaffNotes(staffNotesRequest);
        }

        /// <summary>
        /// Begin operation of  <see cref="UpdateStaffNotes"/>
        /// </summary>
        /// <param name="staffNotesRequest">staffNotes guid to be passed </param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginUpdateStaffNotes(StaffNoteList staffNotesRequest, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginUpdateStaffNotes(staffNotesRequest, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffNoteList"/> </returns>
        public StaffNoteList EndUpdateStaffNotes(IAsyncResult result)
        {
            return this.Channel.EndUpdateStaffNotes(result);
        }

        /// <summary>
        /// Method to Delete staff note/ note suggestion
        /// </summary>
        /// <param name="staffNotesRequest">Parameter represent collection of Staff note </param>
        public void DeleteStaffNotes(StaffNoteList staffNotesRequest)
        {
            this.Channel.DeleteStaffNotes(staffNotesRequest);
        }

        /// <summary>
        /// Begin operation of  <see cref="DeleteStaffNotes"/>
        /// </summary>
        /// <param name="staffNotesRequest">request of type <see cref="StaffNoteList"/></param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginDeleteStaffNotes(StaffNoteList staffNotesRequest, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginDeleteStaffNotes(staffNotesRequest, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        public void EndDeleteStaffNotes(IAsyncResult result)
        {
            this.Channel.EndDeleteStaffNotes(result);
        }

        /// <summary>
        /// Method to get all staff note
        /// </summary>
        /// <param name="staffGuid">Staff guid to be passed to get staff note</param>
        /// <returns>List of staff notes and note suggestions</returns>
        public StaffNoteList GetAllStaffNotes(Guid staffGuid)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.GetCreatedDateForStaffNoteList(this.Channel.GetAllStaffNotes(staffGuid));
        }

        /// <summary>
        /// Begin operation of  <see cref="GetAllStaffNotes"/>
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetAllStaffNotes(Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetAllStaffNotes(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="StaffNoteList"/> </returns>
        public StaffNoteList EndGetAllStaffNotes(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.GetCreatedDateForStaffNoteList(this.Channel.EndGetAllStaffNotes(result));
        }

        /// <summary>
        /// Resets the staff login password
        /// </summary>
        /// <param name="InitiatingUserGuid">The guid of the user initiating the password reset</param>
        /// <param name="CaseStaffGuid">staff guid to be passed </param>
        /// <returns>Returns the response for reset password.</returns>
        public ResetStaffPassword ResetLoginPassword(Guid InitiatingUserGuid, Guid CaseStaffGuid)
        {
            return this.Channel.ResetLoginPassword(InitiatingUserGuid, CaseStaffGuid);
        }

        /// <summary>
        /// Begin operation of  <see cref="ResetLoginPassword"/>
        /// </summary>
        /// <param name="InitiatingUserGuid">The guid of the user initiating the password reset</param>
        /// <param name="CaseStaffGuid">staff guid to be passed </param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginResetLoginPassword(Guid InitiatingUserGuid, Guid CaseStaffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginResetLoginPassword(InitiatingUserGuid, CaseStaffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="ResetStaffPassword"/> </returns>
        public ResetStaffPassword EndResetLoginPassword(IAsyncResult result)
        {
            return this.Channel.EndResetLoginPassword(result);
        }

        /// <summary>
        /// Resets the staff login password
        /// </summary>
        /// <param name="InitiatingUserGuid">The guid of the user initiating the password reset</param>
        /// <param name="CaseStaffGuid">staff guid to be passed </param>
        /// <param name="AccountNumber">The user's account number to be retrieved</param>
        /// <param name="overrideEmailAddress">Email address to be sent to</param>
        /// <returns>Returns the response for reset password.</returns>
        public ResetStaffPassword ResetLoginPasswordByAccountNumber(Guid InitiatingUserGuid, Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress)
        {
            return this.Channel.ResetLoginPasswordByAccountNumber(InitiatingUserGuid, CaseStaffGuid, AccountNumber, overrideEmailAddress);
        }

        /// <summary>
        /// Begin operation of  <see cref="ResetLoginPasswordByAccountNumber"/>
        /// </summary>
        /// <param name="InitiatingUserGuid">The guid of the user initiating the password reset</param>
        /// <param name="CaseStaffGuid">staff guid to be passed</param>
        /// <param name="AccountNumber">The user's account number to be retrieved</param>
        /// <param name="overrideEmailAddress">Email address to be sent to</param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginResetLoginPasswordByAccountNumber(Guid InitiatingUserGuid, Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginResetLoginPasswordByAccountNumber(InitiatingUserGuid, CaseStaffGuid, AccountNumber, overrideEmailAddress, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="ResetStaffPassword"/> </returns>
        public ResetStaffPassword EndResetLoginPasswordByAccountNumber(IAsyncResult result)
        {
            return this.Channel.EndResetLoginPasswordByAccountNumber(result);
        }

        /// <summary>
        /// Resets the staff login password
        /// </summary>
        /// <param name="CaseStaffGuid">staff guid to be passed</param>
        /// <param name="AccountNumber">The user's account number to be retrieved</param>
        /// <param name="overrideEmailAddress">Email address to be sent to</param>
        /// <returns>Returns the response for reset password.</returns>
        public ResetStaffPassword ResetLoginPasswordByAccountNumberNew(Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress)
        {
            return this.Channel.ResetLoginPasswordByAccountNumberNew(CaseStaffGuid, AccountNumber, overrideEmailAddress);
        }

        /// <summary>
        /// Begin operation of  <see cref="ResetLoginPasswordByAccountNumberNew"/>
        /// </summary>
        /// <param name="CaseStaffGuid">staff guid to be passed</param>
        /// <param name="AccountNumber">The user's account number to be retrieved</param>
        /// <param name="overrideEmailAddress">Email address to be sent to</param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginResetLoginPasswordByAccountNumberNew(Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginResetLoginPasswordByAccountNumberNew(CaseStaffGuid, AccountNumber, overrideEmailAddress, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="ResetStaffPassword"/> </returns>
        public ResetStaffPassword EndResetLoginPasswordByAccountNumberNew(IAsyncResult result)
        {
            return this.Channel.EndResetLoginPasswordByAccountNumberNew(result);
        }

        /// <summary>
        /// Method to get current login user details
        /// </summary>
        /// <returns>Staff response</returns>
        public Staff GetCurrentUserStaffDetails()
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffAddresses(this.Channel.GetCurrentUserStaffDetails());
        }

        /// <summary>
        /// Begin operation of  <see cref="GetCurrentUserStaffDetails"/>
        /// </summary>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetCurrentUserStaffDetails(AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetCurrentUserStaffDetails(callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="Staff"/> </returns>
        public Staff EndGetCurrentUserStaffDetails(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffAddresses(this.Channel.EndGetCurrentUserStaffDetails(result));
        }

        /// <summary>
        /// Method to get user details for account number
        /// </summary>
        /// <param name="accountNumber"> account number </param>
        /// <param name="userId"> Id of the logged in user </param>
        /// <returns>User details </returns>
        public UserBasicDetails GetUserDetailsForAccountNumber(string accountNumber, string userId)
        {
            return this.Channel.GetUserDetailsForAccountNumber(accountNumber, userId);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetUserDetailsForAccountNumber"/>
        /// </summary>
        /// <param name="accountNumber">account number to be passed</param>
        /// <param name="userId">user id of logged in user </param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetUserDetailsForAccountNumber(string accountNumber, string userId, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetUserDetailsForAccountNumber(accountNumber, userId, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="UserBasicDetails"/> </returns>
        public UserBasicDetails EndGetUserDetailsForAccountNumber(IAsyncResult result)
        {
            return this.Channel.EndGetUserDetailsForAccountNumber(result);
        }

        /// <summary>
        /// Method to get users from account and search criteria
        /// </summary>
        /// <param name="accountNo"> account no </param>
        /// <param name="searchString"> search string for the user </param>
        /// <param name="searchType"> Type of search </param>
        /// <returns>List of Users</returns>
        public SearchUsers GetUsersFromAccountAndSearchString(string accountNo, string searchString, object searchType)
        {
            return this.Channel.GetUsersFromAccountAndSearchString(accountNo, searchString, searchType);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetUsersFromAccountAndSearchString"/>
        /// </summary>
        /// <param name="accountNo">account number to be passed</param>
        /// <param name="searchString">search string for the user</param>
        /// <param name="searchType">Type of search</param>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetUsersFromAccountAndSearchString(string accountNo, string searchString, object searchType, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetUsersFromAccountAndSearchString(accountNo, searchString, searchType, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> List of Users <see cref="SearchUsers"/> </returns>
        public SearchUsers EndGetUsersFromAccountAndSearchString(IAsyncResult result)
        {
            return this.Channel.EndGetUsersFromAccountAndSearchString(result);
        }

        /// <summary>
        /// Method to set staff configured flag for a user
        /// </summary>
        /// <param name="userGuid">Parameter represents staff guid for which the configured flag need to be updated</param>
        /// <returns>Firm configuration </returns>
        public FirmConfiguration SetStaffConfiguredFlag(Guid userGuid)
        {
            return this.Channel.SetStaffConfiguredFlag(userGuid);
        }

        /// <summary>
        /// Begin operation of  <see cref="SetStaffConfiguredFlag"/>
        /// </summary>
        /// <param name="userGuid"> User Guid to be passed</param>
        /// <param name="callback">Callback method name </param>
        /// <param name="asyncState">An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginSetStaffConfiguredFlag(Guid userGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginSetStaffConfiguredFlag(userGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Firm configuration </returns>
        public FirmConfiguration EndSetStaffConfiguredFlag(IAsyncResult result)
        {
            return this.Channel.EndSetStaffConfiguredFlag(result);
        }

        /// <summary>
        /// Method to create default administrator in AspNet membership tables
        /// </summary>
        /// <param name="defaultAdmin">Parameter represent firm administrator</param>
        /// <returns>Default admin</returns>
        public DefaultAdmin CreateAspDefaultAdmin(DefaultAdmin defaultAdmin)
        {
            return this.Channel.CreateAspDefaultAdmin(defaultAdmin);
        }

        /// <summary>
        /// Begin operation of  <see cref="CreateAspDefaultAdmin"/>
        /// </summary>
        /// <param name="defaultAdmin">Parameter represent firm administrator</param>
        /// <param name="callback">Callback method name </param>
        /// <param name="asyncState">An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginCreateAspDefaultAdmin(DefaultAdmin defaultAdmin, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginCreateAspDefaultAdmin(defaultAdmin, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Default admin </returns>
        public DefaultAdmin EndCreateAspDefaultAdmin(IAsyncResult result)
        {
            return this.Channel.EndCreateAspDefaultAdmin(result);
        }

        /// <summary>
        /// Method to create default admin in AD using security service
        /// </summary>
        /// <param name="userId"> user Id to be passed</param>
        /// <param name="systemEmail"> System's email to be passed</param>
        /// <returns> Create user response </returns>
        public User CreateDefaultAdmin(string userId, string systemEmail)
        {
            return this.Channel.CreateDefaultAdmin(userId, systemEmail);
        }

        /// <summary>
        /// Begin operation of  <see cref="CreateDefaultAdmin"/>
        /// </summary>
        /// <param name="userId">user id to be passed</param>
        /// <param name="systemEmail">system email to be passed</param>
        /// <param name="callback">Callback method name </param>
        /// <param name="asyncState">An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginCreateDefaultAdmin(string userId, string systemEmail, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginCreateDefaultAdmin(userId, systemEmail, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Create user response </returns>
        public User EndCreateDefaultAdmin(IAsyncResult result)
        {
            return this.Channel.EndCreateDefaultAdmin(result);
        }

        /// <summary>
        /// Method to update default admin
        /// </summary> 
        /// <param name="userGuid"> user guid to be passed</param>
        /// <param name="deleteSecurityGroupUserFlag">delete security group user flag to be passed </param>
        /// <param name="deleteAllGroupUserFlag"> delete all group user flag to be passed</param>
        /// <returns> status of operation</returns>
        public bool UpdateDefaultAdmin(Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag)
        {
            return this.Channel.UpdateDefaultAdmin(userGuid, deleteSecurityGroupUserFlag, deleteAllGroupUserFlag);
        }

        /// <summary>
        /// Begin operation of  <see cref="UpdateDefaultAdmin"/>
        /// </summary>
        /// <param name="userGuid"> user guid to be passed</param>
        /// <param name="deleteSecurityGroupUserFlag">delete security group user flag to be passed </param>
        /// <param name="deleteAllGroupUserFlag"> delete all group user flag to be passed</param>
        /// <param name="callback">Callback method name </param>
        /// <param name="asyncState">An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginUpdateDefaultAdmin(Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginUpdateDefaultAdmin(userGuid, deleteSecurityGroupUserFlag, deleteAllGroupUserFlag, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> status of operation </returns>
        public bool EndUpdateDefaultAdmin(IAsyncResult result)
        {
            return this.Channel.EndUpdateDefaultAdmin(result);
        }

        /// <summary>
        /// Method to update default admin
        /// </summary>
        /// <param name="userGuid"> user guid to be passed</param>
        /// <param name="deleteSecurityGroupUserFlag">delete security group user flag to be passed </param>
        /// <param name="deleteAllGroupUserFlag"> delete all group user flag to be passed</param>
        /// <param name="accountNumber"> account number to be passed</param>
        /// <returns> status of operation </returns>
        public bool UpdateDefaultAdminByAccountNumber(Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag, string accountNumber)
        {
            return this.Channel.UpdateDefaultAdminByAccountNumber(userGuid, deleteSecurityGroupUserFlag, deleteAllGroupUserFlag, accountNumber);
        }

        /// <summary>
        /// Begin operation of  <see cref="UpdateDefaultAdminByAccountNumber"/>
        /// </summary>
        /// <param name="userGuid"> user guid to be passed</param>
        /// <param name="deleteSecurityGroupUserFlag">delete security group user flag to be passed </param>
        /// <param name="deleteAllGroupUserFlag"> delete all group user flag to be passed</param>
        /// <param name="accountNumber"> account number to be passed</param>
        /// <param name="callback">Callback method name </param>
        /// <param name="asyncState">An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginUpdateDefaultAdminByAccountNumber(Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag, string accountNumber, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginUpdateDefaultAdminByAccountNumber(userGuid, deleteSecurityGroupUserFlag, deleteAllGroupUserFlag, accountNumber, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> status of operation </returns>
        public bool EndUpdateDefaultAdminByAccountNumber(IAsyncResult result)
        {
            return this.Channel.EndUpdateDefaultAdminByAccountNumber(result);
        }

        /// <summary>
        /// Method to get office list based on permission
        /// </summary>
        /// <param name="permissionState">Parameter represents permission state</param>
        /// <returns>List of offices</returns>
        public FirmOfficeList GetOfficeListForStaff(object permissionState)
        {
            return this.Channel.GetOfficeListForStaff(permissionState);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetOfficeListForStaff"/>
        /// </summary>
        /// <param name="permissionState">Parameter represent permission state</param>
        /// <param name="callback">Parameter represent a callback</param>
        /// <param name="asyncState">Parameter represent asynchronous state</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetOfficeListForStaff(object permissionState, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetOfficeListForStaff(permissionState, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="GetOfficeListForStaff"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns>List of offices</returns>
        public FirmOfficeList EndGetOfficeListForStaff(IAsyncResult result)
        {
            return this.Channel.EndGetOfficeListForStaff(result);
        }

        /// <summary>
        /// Method to get BU list based on permission
        /// </summary>
        /// <param name="officeGuid">Parameter represents office guid</param>
        /// <param name="permissionState">Parameter represents permission state</param>
        /// <returns>List of Business Unit</returns>
        public BasicBusinessUnitList GetBusinessUnitForStaff(Guid officeGuid, object permissionState)
        {
            return this.Channel.GetBusinessUnitForStaff(officeGuid, permissionState);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetBusinessUnitForStaff"/>
        /// </summary>
        /// <param name="officeGuid">Parameter represents office guid</param>
        /// <param name="permissionState">Parameter represent permission state</param>
        /// <param name="callback">Parameter represent a callback</param>
        /// <param name="asyncState">Parameter represent asynchronous state</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetBusinessUnitForStaff(Guid officeGuid, object permissionState, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetBusinessUnitForStaff(officeGuid, permissionState, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="GetBusinessUnitForStaff"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns>List of Business Unit</returns>
        public BasicBusinessUnitList EndGetBusinessUnitForStaff(IAsyncResult result)
        {
            return this.Channel.EndGetBusinessUnitForStaff(result);
        }

        /// <summary>
        /// Method to get list of all staffs for lookup
        /// </summary>
        /// <returns>List of Staff</returns>
        public LookUpEntityList GetAllStaffForLookUp()
        {
            return this.Channel.GetAllStaffForLookUp();
        }

        /// <summary>
        /// Begin operation of  <see cref="GetAllStaffForLookUp"/>
        /// </summary>
        /// <param name="callback">Parameter represent a callback</param>
        /// <param name="asyncState">Parameter represent asynchronous state</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetAllStaffForLookUp(AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetAllStaffForLookUp(callback, asyncState);
        }

        /// <summary>
        /// End operation of <see cref="GetAllStaffForLookUp"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns>List of Staff</returns>
        public LookUpEntityList EndGetAllStaffForLookUp(IAsyncResult result)
        {
            return this.Channel.EndGetAllStaffForLookUp(result);
        }

        /// <summary>
        /// Method to create multiple new staff.
        /// </summary>
        /// <param name="staffListRequest">Parameter representing new staff to be created.</param>
        /// <returns>List of staff created.</returns>
        public StaffList CreateMulitpleStaff(StaffList staffListRequest)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffListAddresses(this.Channel.CreateMulitpleStaff(staffListRequest));
        }

        /// <summary>
        /// Begin operation of  <see cref="CreateMulitpleStaff"/>
        /// </summary>
        /// <param name="staffListRequest">staff to be created with</param>
        /// <param name="callback">Callback method name </param>
        /// <param name="asyncState">An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginCreateMulitpleStaff(StaffList staffListRequest, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginCreateMulitpleStaff(staffListRequest, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns>List of staff created.</returns>
        public StaffList EndCreateMulitpleStaff(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffListAddresses(this.Channel.EndCreateMulitpleStaff(result));
        }

        /// <summary>
        /// Method to get reference details for staff profile
        /// </summary>
        /// <param name="checkPermissionFlag"> check user permission flag </param>
        /// <returns>Staff profile reference details</returns>
        public StaffProfileAddressPhoneReferenceDetails GetStaffProfileAddressPhoneReferenceDetails(bool checkPermissionFlag)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffProfileAddressPhoneReferenceDetails(this.Channel.GetStaffProfileAddressPhoneReferenceDetails(checkPermissionFlag));
        }

        /// <summary>
        /// Begin operation of  <see cref="GetStaffProfileAddressPhoneReferenceDetails"/>
        /// </summary>
        /// <param name="checkPermissionFlag">  check user permission flag </param>
        /// <param name="callback">Callback method name </param>
        /// <param name="asyncState">An object declared as async state </param>
        /// <returns> Result set of type <see cref="IAsyncResult"/> </returns>
        public IAsyncResult BeginGetStaffProfileAddressPhoneReferenceDetails(bool checkPermissionFlag, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetStaffProfileAddressPhoneReferenceDetails(checkPermissionFlag, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Staff profile reference details </returns>
        public StaffProfileAddressPhoneReferenceDetails EndGetStaffProfileAddressPhoneReferenceDetails(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffProfileAddressPhoneReferenceDetails(this.Channel.EndGetStaffProfileAddressPhoneReferenceDetails(result));
        }

        /// <summary>
        /// Method to get reference details for staff profile
        /// </summary>
        /// <param name="permissionState"> Parameter represent current user permission state </param>
        /// <param name="checkPermissionFlag"> check user permission flag </param>
        /// <param name="officeGuid">Parameter represents office guid</param>
        /// <param name="staffGuid">Parameter represents staff guid</param>
        /// <returns>Staff profile reference details</returns>
        public StaffProfileGRDetails GetStaffProfileGeneralReferenceDetails(object permissionState, bool checkPermissionFlag, Guid officeGuid, Guid staffGuid)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffProfileGRDetails(this.Channel.GetStaffProfileGeneralReferenceDetails(permissionState, checkPermissionFlag, officeGuid, staffGuid));
        }

        /// <summary>
        /// Begin operation of  <see cref="GetStaffProfileGeneralReferenceDetails"/>
        /// </summary>
        /// <param name="permissionState"> Parameter represent current user permission state </param>
        /// <param name="checkPermissionFlag">  check user permission flag </param>
        /// <param name="officeGuid">Office guid to be passed</param>
        /// <param name="staffGuid">Staff guid to be passed</param>
        /// <param name="callback">Callback method name </param>
        /// <param name="asyncState">An object declared as async state </param>
        /// <returns> Result set of type <see cref="IAsyncResult"/> </returns>
        public IAsyncResult BeginGetStaffProfileGeneralReferenceDetails(object permissionState, bool checkPermissionFlag, Guid officeGuid, Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetStaffProfileGeneralReferenceDetails(permissionState, checkPermissionFlag, officeGuid, staffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Staff profile reference details </returns>
        public StaffProfileGRDetails EndGetStaffProfileGeneralReferenceDetails(IAsyncResult result)
        {
            return MELRILIX.Pfx.MDS.Service.Proxy.StaffLocalizationHelper.LocalizeStaffProfileGRDetails(this.Channel.EndGetStaffProfileGeneralReferenceDetails(result));
        }

        /// <summary>
        /// Method to send email for user staff
        /// </summary>
        /// <param name="staffGuidList"> Parameter represents staff guids to be passed </param>
        /// <returns>Result Id and Message</returns>
        public EntityStatusList SendEmailForUserStaff(guidList staffGuidList)
        {
            return this.Channel.SendEmailForUserStaff(staffGuidList);
        }

        /// <summary>
        /// Begin operation of  <see cref="SendEmailForUserStaff"/>
        /// </summary>
        /// <param name="staffGuidList">Parameter represents staff guids to be passed</param>
        /// <param name="callback">Callback method name </param>
        /// <param name="asyncState">An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginSendEmailForUserStaff(guidList staffGuidList, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginSendEmailForUserStaff(staffGuidList, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns>Result ID and Message</returns>
        public EntityStatusList EndSendEmailForUserStaff(IAsyncResult result)
        {
            return this.Channel.EndSendEmailForUserStaff(result);
        }

        /// <summary>
        /// Method to get UserStaffs for email notification
        /// </summary>
        /// <returns>Collection of UserStaffs</returns>
        public UserStaffForNotificationList GetAllUserStaffForEmailNotification()
        {
            return this.Channel.GetAllUserStaffForEmailNotification();
        }

        /// <summary>
        /// Begin operation of  <see cref="GetAllUserStaffForEmailNotification"/>
        /// </summary>
        /// <param name="callback">The AsyncCallback delegate.</param>
        /// <param name="asyncState">object that contains state information for this request</param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetAllUserStaffForEmailNotification(AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetAllUserStaffForEmailNotification(callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns>Collection of UserStaffs</returns>
        public UserStaffForNotificationList EndGetAllUserStaffForEmailNotification(IAsyncResult result)
        {
            return this.Channel.EndGetAllUserStaffForEmailNotification(result);
        }

        /// <summary>
        /// Method to get Position Details of the staff
        /// </summary>
        /// <param name="staffGuid"> Parameter represent staff guid </param>
        /// <returns> List of staff position details </returns>
        public HistoricalDataForOfficeAndBUList GetStaffPositionHistoryDetails(Guid staffGuid)
        {
            return this.Channel.GetStaffPositionHistoryDetails(staffGuid);
        }

        /// <summary>
        /// Begin operation of  <see cref="GetStaffPositionHistoryDetails"/>
        /// </summary>
        /// <param name="staffGuid">staff guid to be passed </param>
        /// <param name="callback"> Callback method name </param>
        /// <param name="asyncState"> An object declared as async state </param>
        /// <returns>Result set of type <see cref="IAsyncResult"/></returns>
        public IAsyncResult BeginGetStaffPositionHistoryDetails(Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            return this.Channel.BeginGetStaffPositionHistoryDetails(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// End operation of   <see cref="IAsyncResult"/>
        /// </summary>
        /// <param name="result">An result of type <see cref="IAsyncResult"/></param>
        /// <returns> Result of type <see cref="HistoricalDataForOfficeAndBUList"/> </returns>
        public HistoricalDataForOfficeAndBUList EndGetStaffPositionHistoryDetails(IAsyncResult result)
        {
            return this.Channel.EndGetStaffPositionHistoryDetails(result);
        }
    }
}
