/*
 * Exposes the asynchronous Begin/End form of each staff operation by forwarding every call to the
 * Channel member, with the same arguments in the same order. Each Begin method starts an operation
 * and hands back the IAsyncResult that the channel produced. The matching End method takes that
 * IAsyncResult and returns the channel's result unchanged, or nothing for the void operations. No
 * method here checks, converts, caches or catches anything, so null, empty or out-of-range inputs
 * reach the channel exactly as given. The class shares no state except Channel itself, and the
 * only order the code needs is that each End call follows its own Begin call.
 */
using MELRILIX.Pfx.MDS.FaultContracts;
using MELRILIX.Pfx.MDS.Service.Staff;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    // The asynchronous pairs of the contract, passed through to the channel.
    public partial class StaffServiceSIChannel
    {
        /// <summary>
        /// Starts the office history lookup for one staff GUID. Under the Begin/End pattern, the
        /// callback runs when the operation completes. The asyncState object comes back on the
        /// returned IAsyncResult as AsyncState, which lets a caller tell concurrent calls apart. A
        /// Guid.Empty staffGuid is forwarded like any other value.
        /// </summary>
        public System.IAsyncResult BeginGetStaffOfficeHistoryDetails(System.Guid staffGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetStaffOfficeHistoryDetails(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult that BeginGetStaffOfficeHistoryDetails returned, because
        /// nothing here checks that the pairing is right. Under the Begin/End pattern, errors from
        /// the operation are raised at the End call rather than at Begin, so callers catch them
        /// here.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Staff.HistoricalDataForOfficeAndBUList EndGetStaffOfficeHistoryDetails(System.IAsyncResult result)
        {
            return Channel.EndGetStaffOfficeHistoryDetails(result);
        }

        /// <summary>
        /// Has the same shape as the office history call. Its End method returns the same
        /// HistoricalDataForOfficeAndBUList type, so one handler can process the results of both
        /// calls.
        /// </summary>
        public System.IAsyncResult BeginGetStaffBusinessUnitHistoryDetails(System.Guid staffGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetStaffBusinessUnitHistoryDetails(staffGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.HistoricalDataForOfficeAndBUList EndGetStaffBusinessUnitHistoryDetails(System.IAsyncResult result)
        {
            return Channel.EndGetStaffBusinessUnitHistoryDetails(result);
        }

        /// <summary>
        /// Forwards three GUID filters in this order: area of expertise, expertise level, firm
        /// position. All three are Guids, so swapping two of them at a call site still compiles and
        /// sends a different query to the channel.
        /// </summary>
        public System.IAsyncResult BeginGetAllStaffForComplexLookup(System.Guid areaOfExpertiseGuid, System.Guid areaOfExpertiseLevelGuid, System.Guid firmPositionGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllStaffForComplexLookup(areaOfExpertiseGuid, areaOfExpertiseLevelGuid, firmPositionGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffList EndGetAllStaffForComplexLookup(System.IAsyncResult result)
        {
            return Channel.EndGetAllStaffForComplexLookup(result);
        }

        /// <summary>
        /// Takes a single team GUID. Its End method returns a TeamMemberRoleDetailList, a different
        /// type from the TeamStaffList of the criteria variant below, so results of the two team
        /// calls can't be swapped for each other.
        /// </summary>
        public System.IAsyncResult BeginGetAllStaffForTeam(System.Guid teamGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllStaffForTeam(teamGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.TeamMemberRoleDetailList EndGetAllStaffForTeam(System.IAsyncResult result)
        {
            return Channel.EndGetAllStaffForTeam(result);
        }

        /// <summary>
        /// Passes nothing but callback and asyncState, so the channel receives identical operation
        /// input on every invocation.
        /// </summary>
        public System.IAsyncResult BeginGetAllStaffForTeamCriteria(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllStaffForTeamCriteria(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.TeamStaffList EndGetAllStaffForTeamCriteria(System.IAsyncResult result)
        {
            return Channel.EndGetAllStaffForTeamCriteria(result);
        }

        /// <summary>
        /// Sends no arguments besides callback and asyncState. The paired End method still returns
        /// a StaffList from the channel rather than void, so callers have a result to read.
        /// </summary>
        public System.IAsyncResult BeginResetStaffEmailSentFlagForAD(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginResetStaffEmailSentFlagForAD(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffList EndResetStaffEmailSentFlagForAD(System.IAsyncResult result)
        {
            return Channel.EndResetStaffEmailSentFlagForAD(result);
        }

        /// <summary>
        /// Takes no arguments. Its End method returns a TeamProfileSRDetails from the DataContracts
        /// namespace rather than from the Staff service namespace.
        /// </summary>
        public System.IAsyncResult BeginGetTeamProfileSecondaryReferenceDetails(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetTeamProfileSecondaryReferenceDetails(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.TeamProfileSRDetails EndGetTeamProfileSecondaryReferenceDetails(System.IAsyncResult result)
        {
            return Channel.EndGetTeamProfileSecondaryReferenceDetails(result);
        }

        public System.IAsyncResult BeginGetReportingManagers(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetReportingManagers(callback, asyncState);
        }

        /// <summary>
        /// Returns SimpleStaffBaseList, the same type that the minimum-staff-details calls further
        /// down return.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList EndGetReportingManagers(System.IAsyncResult result)
        {
            return Channel.EndGetReportingManagers(result);
        }

        public System.IAsyncResult BeginGetStaffProfileAdministrativeReferenceDetails(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetStaffProfileAdministrativeReferenceDetails(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.StaffProfileAdministrativeDetails EndGetStaffProfileAdministrativeReferenceDetails(System.IAsyncResult result)
        {
            return Channel.EndGetStaffProfileAdministrativeReferenceDetails(result);
        }

        /// <summary>
        /// Forwards one staff GUID. The answer only becomes available through
        /// EndIsStaffReportingManager.
        /// </summary>
        public System.IAsyncResult BeginIsStaffReportingManager(System.Guid staffGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginIsStaffReportingManager(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// Returns the channel's bool directly. Nothing here catches exceptions, so a failure in
        /// the channel's End call propagates to the caller instead of becoming false.
        /// </summary>
        public bool EndIsStaffReportingManager(System.IAsyncResult result)
        {
            return Channel.EndIsStaffReportingManager(result);
        }

        /// <summary>
        /// pageIndex and pageSize are longs forwarded unchanged, and nothing here stops a zero or
        /// negative page size. For example, pageIndex 3 with pageSize 0 reaches the channel as
        /// exactly 3 and 0, so any interpretation or rejection happens beyond this class.
        /// </summary>
        public System.IAsyncResult BeginGetStaffMinimumDetailsForDM(long pageIndex, long pageSize, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetStaffMinimumDetailsForDM(pageIndex, pageSize, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.StaffBasicDetailsList EndGetStaffMinimumDetailsForDM(System.IAsyncResult result)
        {
            return Channel.EndGetStaffMinimumDetailsForDM(result);
        }

        /// <summary>
        /// permissionState is typed object and forwarded untouched, so the compiler checks nothing
        /// about what the caller supplies here.
        /// </summary>
        public System.IAsyncResult BeginGetOfficesAndBusinessUnits(object permissionState, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetOfficesAndBusinessUnits(permissionState, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.DataContracts.OfficeAndBusinessUnitDetails EndGetOfficesAndBusinessUnits(System.IAsyncResult result)
        {
            return Channel.EndGetOfficesAndBusinessUnits(result);
        }

        public System.IAsyncResult BeginCreateStaff(MELRILIX.Pfx.MDS.Service.Staff.Staff request, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateStaff(request, callback, asyncState);
        }

        /// <summary>
        /// Returns the Staff produced by the channel's End call. The code here writes nothing back
        /// into the request object passed to BeginCreateStaff, so callers wanting the returned
        /// values must read this result.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Staff.Staff EndCreateStaff(System.IAsyncResult result)
        {
            return Channel.EndCreateStaff(result);
        }

        /// <summary>
        /// Takes a whole StaffList and hands it on without checking for null or an empty list.
        /// </summary>
        public System.IAsyncResult BeginUpdateStaff(MELRILIX.Pfx.MDS.Service.Staff.StaffList staffList, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginUpdateStaff(staffList, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffList EndUpdateStaff(System.IAsyncResult result)
        {
            return Channel.EndUpdateStaff(result);
        }

        /// <summary>
        /// Forwards a MultipleStaffBase request as one unit. The outcome comes back from the End
        /// method as a MultipleStaffUpdResult rather than as a staff list.
        /// </summary>
        public System.IAsyncResult BeginEditMultipleStaffSimultaneously(MELRILIX.Pfx.MDS.Service.Staff.MultipleStaffBase multipleStaffRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginEditMultipleStaffSimultaneously(multipleStaffRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.MultipleStaffUpdResult EndEditMultipleStaffSimultaneously(System.IAsyncResult result)
        {
            return Channel.EndEditMultipleStaffSimultaneously(result);
        }

        public System.IAsyncResult BeginDeleteStaff(MELRILIX.Pfx.MDS.Service.Staff.Staff staffRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginDeleteStaff(staffRequest, callback, asyncState);
        }

        /// <summary>
        /// Returns void, but it must still be called with the IAsyncResult from BeginDeleteStaff.
        /// Nothing else in this class observes the outcome, so skipping this call means any error
        /// is never seen.
        /// </summary>
        public void EndDeleteStaff(System.IAsyncResult result)
        {
            Channel.EndDeleteStaff(result);
        }

        /// <summary>
        /// Looks up by a single staff GUID, and EndGetStaff returns a Staff. The same Staff type
        /// comes back from create and from the current-user call.
        /// </summary>
        public System.IAsyncResult BeginGetStaff(System.Guid staffGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetStaff(staffGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.Staff EndGetStaff(System.IAsyncResult result)
        {
            return Channel.EndGetStaff(result);
        }

        /// <summary>
        /// This variant and the client variant below take no arguments. Both End methods return
        /// SimpleStaffBaseList.
        /// </summary>
        public System.IAsyncResult BeginGetMinimumStaffDetails(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetMinimumStaffDetails(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList EndGetMinimumStaffDetails(System.IAsyncResult result)
        {
            return Channel.EndGetMinimumStaffDetails(result);
        }

        public System.IAsyncResult BeginGetMinimumStaffDetailsForClient(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetMinimumStaffDetailsForClient(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList EndGetMinimumStaffDetailsForClient(System.IAsyncResult result)
        {
            return Channel.EndGetMinimumStaffDetailsForClient(result);
        }

        /// <summary>
        /// Is the paged form of the client variant, with the same long pageIndex and pageSize
        /// forwarding as the DM call. For example, 0 and 100 reach the channel unchanged as 0 and
        /// 100.
        /// </summary>
        public System.IAsyncResult BeginGetMinimumStaffDetailsForClientWithPagination(long pageIndex, long pageSize, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetMinimumStaffDetailsForClientWithPagination(pageIndex, pageSize, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList EndGetMinimumStaffDetailsForClientWithPagination(System.IAsyncResult result)
        {
            return Channel.EndGetMinimumStaffDetailsForClientWithPagination(result);
        }

        /// <summary>
        /// The QueryCriteria object is forwarded as given, and a null criteria is not replaced with
        /// a default here.
        /// </summary>
        public System.IAsyncResult BeginGetAllStaff(MELRILIX.Pfx.MDS.Service.Staff.QueryCriteria criteria, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllStaff(criteria, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffList EndGetAllStaff(System.IAsyncResult result)
        {
            return Channel.EndGetAllStaff(result);
        }

        /// <summary>
        /// Takes no filter arguments at all, unlike GetAllStaff above. EndGetAllActiveStaff returns
        /// the same StaffList type.
        /// </summary>
        public System.IAsyncResult BeginGetAllActiveStaff(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllActiveStaff(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffList EndGetAllActiveStaff(System.IAsyncResult result)
        {
            return Channel.EndGetAllActiveStaff(result);
        }

        /// <summary>
        /// Identifies staff by a string staffID rather than a Guid, unlike most lookups in this
        /// class. Null or empty strings are forwarded as they are.
        /// </summary>
        public System.IAsyncResult BeginIsStaffDuplicate(string staffID, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginIsStaffDuplicate(staffID, callback, asyncState);
        }

        public bool EndIsStaffDuplicate(System.IAsyncResult result)
        {
            return Channel.EndIsStaffDuplicate(result);
        }

        public System.IAsyncResult BeginIsStaffUser(System.Guid staffGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginIsStaffUser(staffGuid, callback, asyncState);
        }

        /// <summary>
        /// Although its name starts with Is, this method returns a StaffUserDetails object, not a
        /// bool.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Staff.StaffUserDetails EndIsStaffUser(System.IAsyncResult result)
        {
            return Channel.EndIsStaffUser(result);
        }

        /// <summary>
        /// Sends a TeamStaff request. EndManageTeamStaff returns a TeamStaff of the same type.
        /// </summary>
        public System.IAsyncResult BeginManageTeamStaff(MELRILIX.Pfx.MDS.Service.Staff.TeamStaff teamStaffRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginManageTeamStaff(teamStaffRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.TeamStaff EndManageTeamStaff(System.IAsyncResult result)
        {
            return Channel.EndManageTeamStaff(result);
        }

        /// <summary>
        /// The criteria lookup and the assigned-teams lookup below each take only a staff GUID.
        /// They return different list types: StaffTeamAssignmentCriteriaDetailList and
        /// StaffAssignedTeamList.
        /// </summary>
        public System.IAsyncResult BeginGetStaffTeamAssignmentCriteriaDetails(System.Guid staffGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetStaffTeamAssignmentCriteriaDetails(staffGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffTeamAssignmentCriteriaDetailList EndGetStaffTeamAssignmentCriteriaDetails(System.IAsyncResult result)
        {
            return Channel.EndGetStaffTeamAssignmentCriteriaDetails(result);
        }

        public System.IAsyncResult BeginGetStaffAssignedTeams(System.Guid staffGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetStaffAssignedTeams(staffGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffAssignedTeamList EndGetStaffAssignedTeams(System.IAsyncResult result)
        {
            return Channel.EndGetStaffAssignedTeams(result);
        }

        /// <summary>
        /// Sends and receives the same StaffTeamRoles type, mirroring ManageTeamStaff.
        /// </summary>
        public System.IAsyncResult BeginManageStaffTeamRoles(MELRILIX.Pfx.MDS.Service.Staff.StaffTeamRoles staffTeamRolesRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginManageStaffTeamRoles(staffTeamRolesRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffTeamRoles EndManageStaffTeamRoles(System.IAsyncResult result)
        {
            return Channel.EndManageStaffTeamRoles(result);
        }

        /// <summary>
        /// EndGetOrganizationalTeamsForStaff returns a TeamList, not one of the staff-specific team
        /// list types used above.
        /// </summary>
        public System.IAsyncResult BeginGetOrganizationalTeamsForStaff(System.Guid staffGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetOrganizationalTeamsForStaff(staffGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.TeamList EndGetOrganizationalTeamsForStaff(System.IAsyncResult result)
        {
            return Channel.EndGetOrganizationalTeamsForStaff(result);
        }

        /// <summary>
        /// Create, update and delete of notes all take a StaffNoteList. Create and update return a
        /// StaffNoteList through their End methods, while delete returns void.
        /// </summary>
        public System.IAsyncResult BeginCreateStaffNotes(MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList staffNotesRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateStaffNotes(staffNotesRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList EndCreateStaffNotes(System.IAsyncResult result)
        {
            return Channel.EndCreateStaffNotes(result);
        }

        public System.IAsyncResult BeginUpdateStaffNotes(MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList staffNotesRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginUpdateStaffNotes(staffNotesRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList EndUpdateStaffNotes(System.IAsyncResult result)
        {
            return Channel.EndUpdateStaffNotes(result);
        }

        public System.IAsyncResult BeginDeleteStaffNotes(MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList staffNotesRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginDeleteStaffNotes(staffNotesRequest, callback, asyncState);
        }

        /// <summary>
        /// Returns nothing, yet it must be called with the IAsyncResult from BeginDeleteStaffNotes
        /// to complete the operation and surface any error.
        /// </summary>
        public void EndDeleteStaffNotes(System.IAsyncResult result)
        {
            Channel.EndDeleteStaffNotes(result);
        }

        /// <summary>
        /// Reads every note for one staff GUID and returns the same StaffNoteList type that the
        /// create and update calls use.
        /// </summary>
        public System.IAsyncResult BeginGetAllStaffNotes(System.Guid staffGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllStaffNotes(staffGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffNoteList EndGetAllStaffNotes(System.IAsyncResult result)
        {
            return Channel.EndGetAllStaffNotes(result);
        }

        /// <summary>
        /// Takes two Guids in this order: InitiatingUserGuid, then CaseStaffGuid. Because they
        /// share a type, reversing them still compiles and forwards the swapped values unchanged.
        /// </summary>
        public System.IAsyncResult BeginResetLoginPassword(System.Guid InitiatingUserGuid, System.Guid CaseStaffGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginResetLoginPassword(InitiatingUserGuid, CaseStaffGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.ResetStaffPassword EndResetLoginPassword(System.IAsyncResult result)
        {
            return Channel.EndResetLoginPassword(result);
        }

        /// <summary>
        /// Forwards two Guids followed by two strings: AccountNumber, then overrideEmailAddress.
        /// The two strings can also be swapped without a compile error, and null for either is
        /// passed on as is.
        /// </summary>
        public System.IAsyncResult BeginResetLoginPasswordByAccountNumber(System.Guid InitiatingUserGuid, System.Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginResetLoginPasswordByAccountNumber(InitiatingUserGuid, CaseStaffGuid, AccountNumber, overrideEmailAddress, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.ResetStaffPassword EndResetLoginPasswordByAccountNumber(System.IAsyncResult result)
        {
            return Channel.EndResetLoginPasswordByAccountNumber(result);
        }

        /// <summary>
        /// This variant has no InitiatingUserGuid and keeps CaseStaffGuid, AccountNumber and
        /// overrideEmailAddress in that order. All three reset variants return ResetStaffPassword.
        /// </summary>
        public System.IAsyncResult BeginResetLoginPasswordByAccountNumberNew(System.Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginResetLoginPasswordByAccountNumberNew(CaseStaffGuid, AccountNumber, overrideEmailAddress, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.ResetStaffPassword EndResetLoginPasswordByAccountNumberNew(System.IAsyncResult result)
        {
            return Channel.EndResetLoginPasswordByAccountNumberNew(result);
        }

        /// <summary>
        /// Nothing passed here identifies a user, so which Staff comes back depends entirely on the
        /// channel side.
        /// </summary>
        public System.IAsyncResult BeginGetCurrentUserStaffDetails(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetCurrentUserStaffDetails(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.Staff EndGetCurrentUserStaffDetails(System.IAsyncResult result)
        {
            return Channel.EndGetCurrentUserStaffDetails(result);
        }

        /// <summary>
        /// Takes two strings in the order accountNumber, then userId. Both are forwarded without
        /// trimming or null checks.
        /// </summary>
        public System.IAsyncResult BeginGetUserDetailsForAccountNumber(string accountNumber, string userId, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetUserDetailsForAccountNumber(accountNumber, userId, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.UserBasicDetails EndGetUserDetailsForAccountNumber(System.IAsyncResult result)
        {
            return Channel.EndGetUserDetailsForAccountNumber(result);
        }

        /// <summary>
        /// accountNo and searchString are strings, but searchType is typed object. No type check
        /// happens on searchType before it is forwarded.
        /// </summary>
        public System.IAsyncResult BeginGetUsersFromAccountAndSearchString(string accountNo, string searchString, object searchType, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetUsersFromAccountAndSearchString(accountNo, searchString, searchType, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.SearchUsers EndGetUsersFromAccountAndSearchString(System.IAsyncResult result)
        {
            return Channel.EndGetUsersFromAccountAndSearchString(result);
        }

        public System.IAsyncResult BeginSetStaffConfiguredFlag(System.Guid userGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetStaffConfiguredFlag(userGuid, callback, asyncState);
        }

        /// <summary>
        /// Returns a FirmConfiguration built on the channel side, not a flag value, even though
        /// Begin took only a user GUID.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Staff.FirmConfiguration EndSetStaffConfiguredFlag(System.IAsyncResult result)
        {
            return Channel.EndSetStaffConfiguredFlag(result);
        }

        /// <summary>
        /// Sends a DefaultAdmin object and receives a DefaultAdmin back. CreateDefaultAdmin below
        /// instead takes two strings and returns a User.
        /// </summary>
        public System.IAsyncResult BeginCreateAspDefaultAdmin(MELRILIX.Pfx.MDS.Service.Staff.DefaultAdmin defaultAdmin, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateAspDefaultAdmin(defaultAdmin, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.DefaultAdmin EndCreateAspDefaultAdmin(System.IAsyncResult result)
        {
            return Channel.EndCreateAspDefaultAdmin(result);
        }

        /// <summary>
        /// Forwards userId before systemEmail. Both are strings, so their order at the call site is
        /// the only thing keeping them apart.
        /// </summary>
        public System.IAsyncResult BeginCreateDefaultAdmin(string userId, string systemEmail, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateDefaultAdmin(userId, systemEmail, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.User EndCreateDefaultAdmin(System.IAsyncResult result)
        {
            return Channel.EndCreateDefaultAdmin(result);
        }

        /// <summary>
        /// Forwards two bools in this order: deleteSecurityGroupUserFlag, then
        /// deleteAllGroupUserFlag. For example, (g, true, false) sends true for the security-group
        /// flag and false for the all-group flag. Swapping the two flags compiles silently.
        /// </summary>
        public System.IAsyncResult BeginUpdateDefaultAdmin(System.Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginUpdateDefaultAdmin(userGuid, deleteSecurityGroupUserFlag, deleteAllGroupUserFlag, callback, asyncState);
        }

        public bool EndUpdateDefaultAdmin(System.IAsyncResult result)
        {
            return Channel.EndUpdateDefaultAdmin(result);
        }

        /// <summary>
        /// Uses the same three arguments as UpdateDefaultAdmin and appends accountNumber last. Its
        /// End method likewise returns the channel's bool unchanged.
        /// </summary>
        public System.IAsyncResult BeginUpdateDefaultAdminByAccountNumber(System.Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag, string accountNumber, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginUpdateDefaultAdminByAccountNumber(userGuid, deleteSecurityGroupUserFlag, deleteAllGroupUserFlag, accountNumber, callback, asyncState);
        }

        public bool EndUpdateDefaultAdminByAccountNumber(System.IAsyncResult result)
        {
            return Channel.EndUpdateDefaultAdminByAccountNumber(result);
        }

        /// <summary>
        /// Like GetOfficesAndBusinessUnits, this takes permissionState as an untyped object, but
        /// its End method returns a FirmOfficeList.
        /// </summary>
        public System.IAsyncResult BeginGetOfficeListForStaff(object permissionState, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetOfficeListForStaff(permissionState, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.FirmOfficeList EndGetOfficeListForStaff(System.IAsyncResult result)
        {
            return Channel.EndGetOfficeListForStaff(result);
        }

        /// <summary>
        /// Takes no arguments and returns a LookUpEntityList instead of a staff list type.
        /// </summary>
        public System.IAsyncResult BeginGetAllStaffForLookUp(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllStaffForLookUp(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.LookUpEntityList EndGetAllStaffForLookUp(System.IAsyncResult result)
        {
            return Channel.EndGetAllStaffForLookUp(result);
        }

        /// <summary>
        /// The method name is spelled as it stands, so callers must use it exactly. The StaffList
        /// request is forwarded whole, and a StaffList comes back from the End method.
        /// </summary>
        public System.IAsyncResult BeginCreateMulitpleStaff(MELRILIX.Pfx.MDS.Service.Staff.StaffList staffListRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateMulitpleStaff(staffListRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.StaffList EndCreateMulitpleStaff(System.IAsyncResult result)
        {
            return Channel.EndCreateMulitpleStaff(result);
        }

        /// <summary>
        /// Takes a guidList of staff identifiers. EndSendEmailForUserStaff returns an
        /// EntityStatusList, which gives per-entity status rather than a single flag.
        /// </summary>
        public System.IAsyncResult BeginSendEmailForUserStaff(MELRILIX.Pfx.MDS.Service.Staff.guidList staffGuidList, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSendEmailForUserStaff(staffGuidList, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.EntityStatusList EndSendEmailForUserStaff(System.IAsyncResult result)
        {
            return Channel.EndSendEmailForUserStaff(result);
        }

        /// <summary>
        /// Has no parameters. Its End method returns a UserStaffForNotificationList.
        /// </summary>
        public System.IAsyncResult BeginGetAllUserStaffForEmailNotification(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllUserStaffForEmailNotification(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.UserStaffForNotificationList EndGetAllUserStaffForEmailNotification(System.IAsyncResult result)
        {
            return Channel.EndGetAllUserStaffForEmailNotification(result);
        }

        /// <summary>
        /// This position history lookup mirrors the office and business unit history calls at the
        /// top of the class. It takes one staff GUID, and its End method returns the same
        /// HistoricalDataForOfficeAndBUList type.
        /// </summary>
        public System.IAsyncResult BeginGetStaffPositionHistoryDetails(System.Guid staffGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetStaffPositionHistoryDetails(staffGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Staff.HistoricalDataForOfficeAndBUList EndGetStaffPositionHistoryDetails(System.IAsyncResult result)
        {
            return Channel.EndGetStaffPositionHistoryDetails(result);
        }
    }
}
