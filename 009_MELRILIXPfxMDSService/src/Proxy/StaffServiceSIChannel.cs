/*
 * Forwards every staff-service operation to the Channel that ProxyBase<StaffService> exposes, and
 * implements the same StaffService contract itself, so an instance can stand wherever a
 * StaffService is expected. Nearly every synchronous method wraps its call in a try block whose
 * catch assigns null to Channel and rethrows the original exception. Several results, mainly staff
 * records, reference details and team lists, pass through a StaffLocalizationHelper method before
 * being returned, while the rest come back exactly as the channel produced them. CreateStaff alone
 * stamps the current culture name onto its request before sending. ManageStaffReportingManagers
 * and every Begin/End method except BeginGetAllReportingManagers call the channel with no catch,
 * and GetAllStaffForComplexLookup answers without any remote call.
 */
using MELRILIX.Pfx.MDS.FaultContracts;
using MELRILIX.Pfx.MDS.Service.Staff;
using System;
using System.Collections.Generic;
using System.Globalization;

#region Service Proxy
namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    #region Staff Service Client

    /// <summary>
    /// Class: StaffServiceSIChannel
    /// Desciption:	Consumption of Staff Service fuctions
    /// </summary>
    public partial class StaffServiceSIChannel : ProxyBase<StaffService>, StaffService
    {
        /// <summary>
        /// Hands the base only the endpoint configuration name; no retry flags are supplied from
        /// this constructor.
        /// </summary>
        public StaffServiceSIChannel() : base("StaffServiceEndpointConfigurationName") { }

        /// <summary>
        /// Uses the same configuration name as the parameterless constructor and forwards both
        /// retry flags to the base unchanged for it to act on.
        /// </summary>
        public StaffServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout) : base("StaffServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) { }

        /// <summary>
        /// Method: CreateStaff
        /// Desciption:	Calls CreateStaff() of Staff Proxy
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Staff.Staff CreateStaff(Staff.Staff request)
        {
            // The try spans both the remote call and the localization step, so an exception from
            // either one reaches the catch below.
            try
            {
                // Sets Language on the request from the current thread culture's name, for example
                // "en-US", before it is sent.
                request.Language = CultureInfo.CurrentCulture.Name;
                // The created record from the service goes to LocalizeStaffAddresses, and that
                // helper's return value, not the raw response, is what the caller receives.
                return StaffLocalizationHelper.LocalizeStaffAddresses(Channel.CreateStaff(request));
            }
            catch
            {
                // Assigns null to Channel before the exception leaves the method, so this proxy no
                // longer holds the channel reference that the failed call used.
                Channel = null;
                // A bare throw rethrows the same exception object with its original stack trace,
                // so callers see the service or localization error itself, not a wrapper.
                throw;
            }
        }

        /// <summary>
        /// Method: UpdateStaff
        /// Desciption:	Calls UpdateStaff() of Staff Proxy
        /// </summary>
        public StaffList UpdateStaff(StaffList staffList)
        {
            try
            {
                // Unlike CreateStaff, no Language value is set on the outgoing list; the updated
                // list is run through LocalizeStaffListAddresses before it is returned.
                return StaffLocalizationHelper.LocalizeStaffListAddresses(Channel.UpdateStaff(staffList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: UpdateStaffV2
        /// Desciption:	Calls UpdateStaffV2() of Staff Proxy
        /// </summary>
        public Staff.Staff UpdateStaffV2(Staff.Staff staffbase)
        {
            try
            {
                // The single Staff result goes through LocalizeStaffListAddresses, the same helper
                // name UpdateStaff uses for its list, rather than LocalizeStaffAddresses.
                return StaffLocalizationHelper.LocalizeStaffListAddresses(Channel.UpdateStaffV2(staffbase));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: EditMultipleStaffSimultaneously
        /// Desciption:	Calls EditMultipleStaffSimultaneously() of Staff Proxy
        /// </summary>
        public MultipleStaffUpdResult EditMultipleStaffSimultaneously(MultipleStaffBase multipleStaffRequest)
        {
            try
            {
                // The update result is returned exactly as the channel produced it; no
                // localization helper is applied.
                return Channel.EditMultipleStaffSimultaneously(multipleStaffRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: DeleteStaff
        /// Desciption:	Calls DeleteStaff() of Staff Proxy
        /// </summary>
        public void DeleteStaff(Staff.Staff staffRequest)
        {
            try
            {
                // Nothing is returned, so a failed delete shows only as an exception, which the
                // catch rethrows after resetting Channel.
                Channel.DeleteStaff(staffRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetStaff
        /// Desciption:	Calls GetStaff() of Staff Proxy
        /// </summary>
        public Staff.Staff GetStaff(Guid staffGuid)
        {
            try
            {
                // Fetches one record by GUID and passes it through LocalizeStaffAddresses, the
                // same helper CreateStaff applies to a new record.
                return StaffLocalizationHelper.LocalizeStaffAddresses(Channel.GetStaff(staffGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetMinimumStaffDetails
        /// Desciption:	Calls GetMinimumStaffDetails() of Staff Proxy
        /// </summary>
        public SimpleStaffBaseList GetMinimumStaffDetails()
        {
            try
            {
                // The list from the service is passed to LocalizeSimpleStaffBase; the two client
                // variants below use the same helper.
                return StaffLocalizationHelper.LocalizeSimpleStaffBase(Channel.GetMinimumStaffDetails());
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetMinimumStaffDetailsForClient
        /// Desciption:	Calls GetMinimumStaffDetailsForClient() of Staff Proxy
        /// </summary>
        public SimpleStaffBaseList GetMinimumStaffDetailsForClient()
        {
            try
            {
                // Differs from GetMinimumStaffDetails only in the channel operation called; the
                // post-processing is identical.
                return StaffLocalizationHelper.LocalizeSimpleStaffBase(Channel.GetMinimumStaffDetailsForClient());
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetMinimumStaffDetailsForClientWithPagination
        /// Desciption:	Calls GetMinimumStaffDetailsForClientWithPagination() of Staff Proxy
        /// </summary>
        public SimpleStaffBaseList GetMinimumStaffDetailsForClientWithPagination(long pageIndex, long pageSize)
        {
            try
            {
                // pageIndex and pageSize are forwarded unchanged; zero or negative values are not
                // checked here and reach the service as given.
                return StaffLocalizationHelper.LocalizeSimpleStaffBase(Channel.GetMinimumStaffDetailsForClientWithPagination(pageIndex, pageSize));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetAllStaff
        /// Desciption:	Calls GetAllStaff() of Staff Proxy
        /// </summary>
        public StaffList GetAllStaff(QueryCriteria criteria)
        {
            try
            {
                // The criteria object is forwarded as is, and the StaffList comes back without the
                // address localization that UpdateStaff applies to its StaffList.
                return Channel.GetAllStaff(criteria);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetAllActiveStaff
        /// Desciption:	Calls GetAllActiveStaff() of Staff Proxy
        /// </summary>
        public StaffList GetAllActiveStaff()
        {
            try
            {
                // Takes no filter argument and does no filtering itself; the list from the service
                // is returned without localization.
                return Channel.GetAllActiveStaff();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: IsStaffDuplicate
        /// Desciption:	Calls IsStaffDuplicate() of Staff Proxy
        /// </summary>
        public bool IsStaffDuplicate(string staffID)
        {
            try
            {
                // A null or empty staffID is passed straight to the service; its boolean answer is
                // returned without change.
                return Channel.IsStaffDuplicate(staffID);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetAllReportingManagers
        /// Desciption:	Calls GetAllReportingManagers() of Staff Proxy
        /// </summary>
        public SimpleStaffBaseList GetAllReportingManagers(FirmEntityObject firmEntityObject, Guid homeOfficeGuid)
        {
            try
            {
                // The list is returned raw; the
                // BeginGetAllReportingManagers/EndGetAllReportingManagers pair near the end of the
                // class also applies no localization helper.
                return Channel.GetAllReportingManagers(firmEntityObject, homeOfficeGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: ManageTeamStaff
        /// Desciption:	Calls ManageTeamStaff() of Staff Proxy
        /// </summary>
        public TeamStaff ManageTeamStaff(TeamStaff teamStaffRequest)
        {
            try
            {
                // The TeamStaff request and the response are both passed through untouched.
                return Channel.ManageTeamStaff(teamStaffRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetStaffAssignedTeams
        /// Desciption:	Calls GetStaffAssignedTeams() of Staff Proxy
        /// </summary>
        public StaffAssignedTeamList GetStaffAssignedTeams(Guid staffGuid)
        {
            try
            {
                // Returns the assigned-team list as received, with the usual reset of Channel on
                // failure.
                return Channel.GetStaffAssignedTeams(staffGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: ManageStaffTeamRoles
        /// Desciption:	Calls ManageStaffTeamRoles() of Staff Proxy
        /// </summary>
        public StaffTeamRoles ManageStaffTeamRoles(StaffTeamRoles staffTeamRolesRequest)
        {
            try
            {
                // The roles request is sent and the service's StaffTeamRoles returned unchanged.
                return Channel.ManageStaffTeamRoles(staffTeamRolesRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetOrganizationalTeamsForStaff
        /// Desciption:	Calls GetOrganizationalTeamsForStaff() of Staff Proxy
        /// </summary>
        public TeamList GetOrganizationalTeamsForStaff(Guid staffGuid)
        {
            try
            {
                // Returns a TeamList for the given staff GUID with no post-processing.
                return Channel.GetOrganizationalTeamsForStaff(staffGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: CreateStaffNotes
        /// Desciption:	Calls CreateStaffNotes() of Staff Proxy
        /// </summary>
        public StaffNoteList CreateStaffNotes(StaffNoteList staffNotesRequest)
        {
            try
            {
                // Create and update take a StaffNoteList and return one, and the fetch method
                // returns one by staff GUID; none of the note methods applies a localization
                // helper.
                return Channel.CreateStaffNotes(staffNotesRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: UpdateStaffNotes
        /// Desciption:	Calls UpdateStaffNotes() of Staff Proxy
        /// </summary>
        public StaffNoteList UpdateStaffNotes(StaffNoteList staffNotesRequest)
        {
            try
            {
                return Channel.UpdateStaffNotes(staffNotesRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: DeleteStaffNotes
        /// Desciption:	Calls DeleteStaffNotes() of Staff Proxy
        /// </summary>
        public void DeleteStaffNotes(StaffNoteList staffNotesRequest)
        {
            try
            {
                // Like DeleteStaff, returns nothing, so success is simply the absence of an
                // exception.
                Channel.DeleteStaffNotes(staffNotesRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetAllStaffNotes
        /// Desciption:	Calls GetAllStaffNotes() of Staff Proxy
        /// </summary>
        public StaffNoteList GetAllStaffNotes(Guid staffGuid)
        {
            try
            {
                // The notes for one staff GUID come back as the channel returned them.
                return Channel.GetAllStaffNotes(staffGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: ResetLoginPassword
        /// Desciption:	Calls ResetLoginPassword() of Staff Proxy
        /// </summary>
        public ResetStaffPassword ResetLoginPassword(Guid InitiatingUserGuid, Guid CaseStaffGuid)
        {
            try
            {
                // Both GUIDs go to the service in the order given; since both are Guid, swapping
                // InitiatingUserGuid and CaseStaffGuid would still compile and would not be caught
                // here.
                return Channel.ResetLoginPassword(InitiatingUserGuid, CaseStaffGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: ResetLoginPasswordByAccountNumber
        /// Desciption:	Calls ResetLoginPasswordByAccountNumber() of Staff Proxy
        /// </summary>
        public ResetStaffPassword ResetLoginPasswordByAccountNumber(Guid InitiatingUserGuid, Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress)
        {
            try
            {
                // Adds an account number and an override e-mail address to the two GUIDs; a null
                // overrideEmailAddress is forwarded as null, with no defaulting in this method.
                return Channel.ResetLoginPasswordByAccountNumber(InitiatingUserGuid, CaseStaffGuid, AccountNumber, overrideEmailAddress);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: ResetLoginPasswordByAccountNumberNew
        /// Desciption:	Calls ResetLoginPasswordByAccountNumberNew() of Staff Proxy
        /// </summary>
        public ResetStaffPassword ResetLoginPasswordByAccountNumberNew(Guid CaseStaffGuid, string AccountNumber, string overrideEmailAddress)
        {
            try
            {
                // Same as the account-number variant but without the InitiatingUserGuid argument;
                // the other three values are forwarded in the same order.
                return Channel.ResetLoginPasswordByAccountNumberNew(CaseStaffGuid, AccountNumber, overrideEmailAddress);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetCurrentUserStaffDetails
        /// Desciption:	Calls GetCurrentUserStaffDetails() of Staff Proxy
        /// </summary>
        public Staff.Staff GetCurrentUserStaffDetails()
        {
            try
            {
                // Takes no identifier, so the service call alone determines which record comes
                // back; the record is localized the same way as GetStaff's.
                return StaffLocalizationHelper.LocalizeStaffAddresses(Channel.GetCurrentUserStaffDetails());
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public UserBasicDetails GetUserDetailsForAccountNumber(string accountNumber, string userId)
        {
            try
            {
                // Both strings are forwarded in the order accountNumber, userId, and the result is
                // returned without a localization step.
                return Channel.GetUserDetailsForAccountNumber(accountNumber, userId);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: SetStaffConfiguredFlag
        /// Desciption:	Calls SetStaffConfiguredFlag() of Staff Proxy
        /// </summary>
        public FirmConfiguration SetStaffConfiguredFlag(Guid userGuid)
        {
            try
            {
                // Returns a FirmConfiguration rather than a staff type, handed back as received.
                return Channel.SetStaffConfiguredFlag(userGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: CreateAspDefaultAdmin
        /// Desciption:	Calls CreateAspDefaultAdmin() of Staff Proxy
        /// </summary>
        public DefaultAdmin CreateAspDefaultAdmin(DefaultAdmin defaultAdmin)
        {
            try
            {
                // The DefaultAdmin passed in is sent, and the service's DefaultAdmin is returned
                // rather than the instance the caller supplied.
                return Channel.CreateAspDefaultAdmin(defaultAdmin);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: CreateDefaultAdmin
        /// Desciption:	Calls CreateDefaultAdmin() of Staff Proxy
        /// </summary>
        public User CreateDefaultAdmin(string userId, string systemEmail)
        {
            try
            {
                // userId and systemEmail are forwarded in that order, and the resulting User is
                // returned unchanged.
                return Channel.CreateDefaultAdmin(userId, systemEmail);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: UpdateDefaultAdmin
        /// Desciption:	Calls UpdateDefaultAdmin() of Staff Proxy
        /// </summary>
        public bool UpdateDefaultAdmin(Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag)
        {
            try
            {
                // The two flags are positional bools, so swapping deleteSecurityGroupUserFlag and
                // deleteAllGroupUserFlag compiles silently; argument order is the caller's
                // responsibility.
                return Channel.UpdateDefaultAdmin(userGuid, deleteSecurityGroupUserFlag, deleteAllGroupUserFlag);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: UpdateDefaultAdminByAccountNumber
        /// Desciption:	Calls UpdateDefaultAdminByAccountNumber() of Staff Proxy
        /// </summary>
        public bool UpdateDefaultAdminByAccountNumber(Guid userGuid, bool deleteSecurityGroupUserFlag, bool deleteAllGroupUserFlag, string accountNumber)
        {
            try
            {
                // Same flags in the same positions as UpdateDefaultAdmin, with accountNumber
                // appended last.
                return Channel.UpdateDefaultAdminByAccountNumber(userGuid, deleteSecurityGroupUserFlag, deleteAllGroupUserFlag, accountNumber);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetOfficeListForStaff
        /// Desciption:	Calls GetOfficeListForStaff() of Staff Proxy
        /// </summary>
        public FirmOfficeList GetOfficeListForStaff(object permissionState)
        {
            try
            {
                // permissionState is typed object, so any value, including null, compiles and is
                // forwarded; its meaning is left to the service contract.
                return Channel.GetOfficeListForStaff(permissionState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetOfficesAndBusinessUnits
        /// Desciption:	Calls GetOfficesAndBusinessUnits() of Staff Proxy
        /// </summary>
        public OfficeAndBusinessUnitDetails GetOfficesAndBusinessUnits(object permissionState)
        {
            try
            {
                // Forwards the same object-typed permissionState as GetOfficeListForStaff but
                // returns offices together with business units.
                return Channel.GetOfficesAndBusinessUnits(permissionState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public OfficeAndBusinessUnitDetails GetOfficesAndBusinessUnitsForUser(long permissionId)
        {
            try
            {
                // Takes a numeric permissionId instead of the object-typed permissionState used by
                // the two methods above.
                return Channel.GetOfficesAndBusinessUnitsForUser(permissionId);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetUsersFromAccountAndSearchString
        /// Desciption:	Calls GetUsersFromAccountAndSearchString() of Staff Proxy
        /// </summary>
        public SearchUsers GetUsersFromAccountAndSearchString(string accountNo, string searchString, object searchType)
        {
            try
            {
                // searchString is neither trimmed nor validated here, and searchType is an object;
                // all three values are forwarded as given.
                return Channel.GetUsersFromAccountAndSearchString(accountNo, searchString, searchType);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetBusinessUnitForStaff
        /// Desciption:	Calls GetBusinessUnitForStaff() of Staff Proxy
        /// </summary>
        public BasicBusinessUnitList GetBusinessUnitForStaff(Guid officeGuid, object permissionState)
        {
            try
            {
                // Synchronous form of the BeginGetBusinessUnitForStaff/EndGetBusinessUnitForStaff
                // pair; this form resets Channel on failure, and the pair does not.
                return Channel.GetBusinessUnitForStaff(officeGuid, permissionState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetAllStaffForLookUp
        /// Desciption:	Calls GetAllStaffForLookUp() of Staff Proxy
        /// </summary>
        public LookUpEntityList GetAllStaffForLookUp()
        {
            try
            {
                // The lookup list is returned as received.
                return Channel.GetAllStaffForLookUp();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: CreateMulitpleStaff
        /// Desciption:	Calls CreateMulitpleStaff() of Staff Proxy
        /// </summary>
        public StaffList CreateMulitpleStaff(StaffList staffListRequest)
        {
            try
            {
                // Bulk create: unlike CreateStaff, Language is not set on the entries here, but
                // the returned list is localized like UpdateStaff's.
                return StaffLocalizationHelper.LocalizeStaffListAddresses(Channel.CreateMulitpleStaff(staffListRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetStaffProfileAddressPhoneReferenceDetails
        /// Desciption:	Calls GetStaffProfileAddressPhoneReferenceDetails() of Staff Proxy
        /// </summary>
        public StaffProfileAddressPhoneReferenceDetails GetStaffProfileAddressPhoneReferenceDetails(bool checkPermissionFlag)
        {
            try
            {
                // checkPermissionFlag is forwarded as is, and the details are localized, as
                // EndGetStaffProfileAddressPhoneReferenceDetails also does for the async form.
                return StaffLocalizationHelper.LocalizeStaffProfileAddressPhoneReferenceDetails(Channel.GetStaffProfileAddressPhoneReferenceDetails(checkPermissionFlag));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetStaffProfileGeneralReferenceDetails
        /// Desciption:	Calls GetStaffProfileGeneralReferenceDetails() of Staff Proxy
        /// </summary>
        public StaffProfileGRDetails GetStaffProfileGeneralReferenceDetails(object permissionState, bool checkPermissionFlag, Guid officeGuid, Guid staffGuid)
        {
            try
            {
                // The four arguments pass in declared order, and the result goes through
                // LocalizeStaffProfileGRDetails, the same helper
                // EndGetStaffProfileGeneralReferenceDetails uses.
                return StaffLocalizationHelper.LocalizeStaffProfileGRDetails(Channel.GetStaffProfileGeneralReferenceDetails(permissionState, checkPermissionFlag, officeGuid, staffGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: SendEmailForUserStaff
        /// Desciption:	Calls SendEmailForUserStaff() of Staff Proxy
        /// </summary>
        public EntityStatusList SendEmailForUserStaff(guidList staffGuidList)
        {
            try
            {
                // The whole guidList is sent in one call, and the service's EntityStatusList is
                // returned unchanged.
                return Channel.SendEmailForUserStaff(staffGuidList);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetAllUserStaffForEmailNotification
        /// Desciption:	Calls GetAllUserStaffForEmailNotification() of Staff Proxy
        /// </summary>
        public UserStaffForNotificationList GetAllUserStaffForEmailNotification()
        {
            try
            {
                // Parameterless; the notification list is returned as received.
                return Channel.GetAllUserStaffForEmailNotification();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: IsStaffUser
        /// Desciption:	Calls IsStaffUser() of Staff Proxy
        /// </summary>
        public StaffUserDetails IsStaffUser(Guid staffGuid)
        {
            try
            {
                // Returns a StaffUserDetails object, not a bool, for the given staff GUID.
                return Channel.IsStaffUser(staffGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetStaffPositionHistoryDetails
        /// Desciption: The List contains previous Position
        /// </summary>
        public HistoricalDataForOfficeAndBUList GetStaffPositionHistoryDetails(Guid staffGuid)
        {
            try
            {
                // The three history methods share one parameter and one return type and differ
                // only in the channel operation they call.
                return Channel.GetStaffPositionHistoryDetails(staffGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetStaffOfficeHistoryDetails
        /// Desciption: The List contains all the previous entries of office GUID
        /// </summary>
        public HistoricalDataForOfficeAndBUList GetStaffOfficeHistoryDetails(Guid staffGuid)
        {
            try
            {
                return Channel.GetStaffOfficeHistoryDetails(staffGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetStaffBusinessUnitHistoryDetails
        /// Desciption: The List contains all the previous entries of Business Unit
        /// </summary>
        public HistoricalDataForOfficeAndBUList GetStaffBusinessUnitHistoryDetails(Guid staffGuid)
        {
            try
            {
                return Channel.GetStaffBusinessUnitHistoryDetails(staffGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetAllStaffForComplexLookup
        /// Desciption:	Returns an empty staff list
        /// </summary>
        public StaffList GetAllStaffForComplexLookup(Guid areaOfExpertiseGuid, Guid areaOfExpertiseLevelGuid, Guid firmPositionGuid)
        {
            try
            {
                // Built locally without contacting the service, so the catch below is reached only
                // if the StaffList constructor throws.
                return new StaffList();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetAllStaffForTeam
        /// Desciption:	Calls GetAllStaffForTeam() of Staff Proxy
        /// </summary>
        public TeamMemberRoleDetailList GetAllStaffForTeam(Guid teamGuid)
        {
            try
            {
                // The team member details pass through LocalizeTeamMemberRoleDetail before they
                // are returned.
                return StaffLocalizationHelper.LocalizeTeamMemberRoleDetail(Channel.GetAllStaffForTeam(teamGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetAllStaffForTeamCriteria
        /// Desciption:	Calls GetAllStaffForTeamCriteria() of Staff Proxy
        /// </summary>
        public TeamStaffList GetAllStaffForTeamCriteria()
        {
            try
            {
                // Takes no argument; the returned team staff list is localized with
                // LocalizeTeamStaff.
                return StaffLocalizationHelper.LocalizeTeamStaff(Channel.GetAllStaffForTeamCriteria());
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: ResetStaffEmailSentFlagForAD
        /// Desciption:	Calls ResetStaffEmailSentFlagForAD() of Staff Proxy
        /// </summary>
        public StaffList ResetStaffEmailSentFlagForAD()
        {
            try
            {
                // Returns a StaffList without the localization applied by UpdateStaff or
                // CreateMulitpleStaff.
                return Channel.ResetStaffEmailSentFlagForAD();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetTeamProfileSecondaryReferenceDetails
        /// Desciption:	Calls GetTeamProfileSecondaryReferenceDetails() of Staff Proxy
        /// </summary>
        public TeamProfileSRDetails GetTeamProfileSecondaryReferenceDetails()
        {
            try
            {
                // The team reference details are returned as received.
                return Channel.GetTeamProfileSecondaryReferenceDetails();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetReportingManagers
        /// Desciption:	Calls GetReportingManagers() of Staff Proxy
        /// </summary>
        public SimpleStaffBaseList GetReportingManagers()
        {
            try
            {
                // Parameterless, unlike GetAllReportingManagers, and likewise returned without
                // localization.
                return Channel.GetReportingManagers();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetStaffProfileAdministrativeReferenceDetails
        /// Desciption:	Calls GetStaffProfileAdministrativeReferenceDetails() of Staff Proxy
        /// </summary>
        public StaffProfileAdministrativeDetails GetStaffProfileAdministrativeReferenceDetails()
        {
            try
            {
                return Channel.GetStaffProfileAdministrativeReferenceDetails();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: IsStaffReportingManager
        /// Desciption:	Calls IsStaffReportingManager() of Staff Proxy
        /// </summary>
        public bool IsStaffReportingManager(Guid staffGuid)
        {
            try
            {
                // The boolean from the service is returned unchanged.
                return Channel.IsStaffReportingManager(staffGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetStaffMinimumDetailsForDM
        /// Desciption:	Calls GetStaffMinimumDetailsForDM() of Staff Proxy
        /// </summary>
        public StaffBasicDetailsList GetStaffMinimumDetailsForDM(long pageIndex, long pageSize)
        {
            try
            {
                // Paging values are forwarded the same way as in
                // GetMinimumStaffDetailsForClientWithPagination, but this result is not localized.
                return Channel.GetStaffMinimumDetailsForDM(pageIndex, pageSize);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: GetStaffTimeStamps
        /// Desciption:	Calls GetStaffTimeStamps() of Staff Proxy
        /// </summary>
        public StaffIdentityList GetStaffTimeStamps(guidList staffGuids)
        {
            try
            {
                // Synchronous form of the BeginGetStaffTimeStamps/EndGetStaffTimeStamps pair, with
                // Channel reset on failure.
                return Channel.GetStaffTimeStamps(staffGuids);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method: ManageStaffReportingManagers
        /// Desciption:	Calls ManageStaffReportingManagers() of Staff Proxy
        /// </summary>
        public StaffReportingManagerList ManageStaffReportingManagers(StaffReportingManagerList staffReportingManagerList)
        {
            // There is no try/catch here, so an exception passes straight out and Channel keeps
            // its current value, unlike the synchronous methods above.
            return Channel.ManageStaffReportingManagers(staffReportingManagerList);
        }

        /// <summary>
        /// Starts the asynchronous form; the IAsyncResult returned must be handed to
        /// EndGetAllReportingManagers to obtain the list or the exception.
        /// </summary>
        public IAsyncResult BeginGetAllReportingManagers(FirmEntityObject firmEntityObject, Guid homeOfficeGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                // The only Begin method that resets Channel; this catches errors raised while
                // starting the call, and errors at completion surface from the End method instead.
                return Channel.BeginGetAllReportingManagers(firmEntityObject, homeOfficeGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public SimpleStaffBaseList EndGetAllReportingManagers(IAsyncResult result)
        {
            // Reads Channel again at completion time rather than using a reference saved from the
            // Begin call, and does not reset it on failure.
            return Channel.EndGetAllReportingManagers(result);
        }

        public IAsyncResult BeginGetBusinessUnitForStaff(Guid officeGuid, object permissionState, AsyncCallback callback, object asyncState)
        {
            // The caller's callback and state are passed through, so completion is signalled to
            // the caller directly; nothing is intercepted here.
            return Channel.BeginGetBusinessUnitForStaff(officeGuid, permissionState, callback, asyncState);
        }

        public BasicBusinessUnitList EndGetBusinessUnitForStaff(IAsyncResult result)
        {
            return Channel.EndGetBusinessUnitForStaff(result);
        }

        public IAsyncResult BeginGetStaffProfileAddressPhoneReferenceDetails(bool checkPermissionFlag, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetStaffProfileAddressPhoneReferenceDetails(checkPermissionFlag, callback, asyncState);
        }

        public StaffProfileAddressPhoneReferenceDetails EndGetStaffProfileAddressPhoneReferenceDetails(IAsyncResult result)
        {
            // Localization is applied when the call completes, so the async path returns the same
            // processed shape as GetStaffProfileAddressPhoneReferenceDetails.
            return StaffLocalizationHelper.LocalizeStaffProfileAddressPhoneReferenceDetails(Channel.EndGetStaffProfileAddressPhoneReferenceDetails(result));
        }

        public IAsyncResult BeginGetStaffProfileGeneralReferenceDetails(object permissionState, bool checkPermissionFlag, Guid officeGuid, Guid staffGuid, AsyncCallback callback, object asyncState)
        {
            // Begin only forwards; the localization for this pair happens in
            // EndGetStaffProfileGeneralReferenceDetails.
            return Channel.BeginGetStaffProfileGeneralReferenceDetails(permissionState, checkPermissionFlag, officeGuid, staffGuid, callback, asyncState);
        }

        public StaffProfileGRDetails EndGetStaffProfileGeneralReferenceDetails(IAsyncResult result)
        {
            return StaffLocalizationHelper.LocalizeStaffProfileGRDetails(Channel.EndGetStaffProfileGeneralReferenceDetails(result));
        }

        public StaffTeamAssignmentCriteriaDetailList GetStaffTeamAssignmentCriteriaDetails(Guid staffGuid)
        {
            try
            {
                // A synchronous call with the usual reset-and-rethrow handling, placed among the
                // async pairs; the result is not localized.
                return Channel.GetStaffTeamAssignmentCriteriaDetails(staffGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public IAsyncResult BeginGetStaffTimeStamps(guidList staffGuids, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetStaffTimeStamps(staffGuids, callback, asyncState);
        }

        public StaffIdentityList EndGetStaffTimeStamps(IAsyncResult result)
        {
            // Returns the StaffIdentityList from the completed call unchanged.
            return Channel.EndGetStaffTimeStamps(result);
        }

        public IAsyncResult BeginManageStaffReportingManagers(StaffReportingManagerList staffReportingManagerList, AsyncCallback callback, object asyncState)
        {
            // Async form of ManageStaffReportingManagers; like that method, neither half of this
            // pair resets Channel on failure.
            return Channel.BeginManageStaffReportingManagers(staffReportingManagerList, callback, asyncState);
        }

        public StaffReportingManagerList EndManageStaffReportingManagers(IAsyncResult result)
        {
            return Channel.EndManageStaffReportingManagers(result);
        }

        public IAsyncResult BeginGetOfficesAndBusinessUnitsForUser(long permissionId, AsyncCallback callback, object asyncState)
        {
            // Async form of GetOfficesAndBusinessUnitsForUser, forwarding permissionId along with
            // the callback and state.
            return Channel.BeginGetOfficesAndBusinessUnitsForUser(permissionId, callback, asyncState);
        }

        public OfficeAndBusinessUnitDetails EndGetOfficesAndBusinessUnitsForUser(IAsyncResult result)
        {
            return Channel.EndGetOfficesAndBusinessUnitsForUser(result);
        }

        #endregion
    }
}
#endregion
