namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    using MELRILIX.Pfx.MDS.Service.FirmOrganizationalUnits;

    /// <summary>
    /// Represents class for service invocation of FirmOrganizationalUnits
    /// <remarks>
    /// This class is modelled after ClientClass which is referred by SIClientFactory and must have following characterstics.
    /// (1) Name must end with "SIChannel" string, most probably appended to the user provided name, e.g. "FirmOrganizationalUnitsSIChannel".
    /// (2) Either of </br>
    ///     a) Class must be marked with [ServiceContract], in that case it is directly referred by VSAddReference, OR </br>
    ///     b) Class must derive from attributed class, e.g. ProxyBase.
    /// </remarks>
    /// </summary>
    public class FirmOrganizationalUnitsServiceSIChannel : ProxyBase<FirmOrganizationalUnitsService>, FirmOrganizationalUnitsService
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmOrganizationalUnitsServiceSIChannel" /> class.
        /// </summary>
        public FirmOrganizationalUnitsServiceSIChannel()
            : base("FirmOrganizationalUnitsServiceEndpointConfigurationName")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmOrganizationalUnitsServiceSIChannel"/> class.
        /// </summary>
        /// <param name="retryOnCommunicationException">if set to <c>true</c> [retry on communication exception].</param>
        /// <param name="retryOnChannelTimeout">if set to <c>true</c> [retry on channel timeout].</param>
        public FirmOrganizationalUnitsServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("FirmOrganizationalUnitsServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        {
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// This method returns FirmRegion for provided region_guid
        /// </summary>
        public FirmRegion GetFirmRegionFromFirmRegionGuid(Guid firmRegionGuid)
        {
            try
            {
                // The result is returned as the service sends it, with no localization, because
                // regions carry no office address here.
                return this.Channel.GetFirmRegionFromFirmRegionGuid(firmRegionGuid);
            }
            catch
            {
                // Clearing the channel on any failure keeps a faulted connection from being reused
                // by the next call on this proxy.
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method returns all Firm Region in a list
        /// </summary>
        /// <returns>List of all FirmRegion</returns>
        public FirmRegionList GetAllFirmRegions()
        {
            try
            {
                return this.Channel.GetAllFirmRegions();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Gets the list of firm regions.
        /// </summary>
        /// <returns>A list of region firms if successful, otherwise an an exception is thrown.</returns>
        public FirmRegionList GetAllFirmRegionsForDM()
        {
            try
            {
                // This calls the DM remote operation for firm regions.
                return this.Channel.GetAllFirmRegionsForDM();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// DeleteFirmRegions method deletes the given Firm regions.
        /// </summary>
        /// <param name="firmRegions">A regions which is to be deleted.</param>
        public void DeleteFirmRegions(FirmRegionList firmRegions)
        {
            try
            {
                // Delete returns nothing. A failure shows up only as an exception, after which the
                // channel has been reset.
                this.Channel.DeleteFirmRegions(firmRegions);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Manages the FirmRegions.
        /// </summary>
        /// <param name="firmRegions">The FirmRegions.</param>
        /// <returns>The created or updated FirmRegions.</returns>
        public FirmRegionList ManageRegions(FirmRegionList firmRegions)
        {
            try
            {
                // Manage sends the whole list in one call, so a failure resets the channel for the
                // entire batch.
                return this.Channel.ManageRegions(firmRegions);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Creates the Firm Office
        /// </summary>
        /// <param name="request">The firm office to create.</param>
        /// <returns>FirmOffice as firm office object with all the parameters.</returns>
        public FirmOffice CreateFirmOffice(FirmOffice request)
        {
            try
            {
                // Localize address
                FirmOffice firmOffice = this.Channel.CreateFirmOffice(request);
                // The office itself is not checked for null, so a null reply throws a
                // NullReferenceException here, which the catch below turns into a channel reset
                // and rethrows. Only a missing address block or a missing address collection is
                // skipped, and the office is then returned without localization.
                if (firmOffice.OfficeAddress != null && firmOffice.OfficeAddress.Addresses != null)
                {
                    // Localization runs inside the try, so an exception from the helper also
                    // resets the channel, even though the remote call itself succeeded. The
                    // collection is replaced with the helper's result, not edited in place.
                    firmOffice.OfficeAddress.Addresses = FirmLocalizationHelper.LocalizeAddresses(firmOffice.OfficeAddress.Addresses);
                }
                return firmOffice;
            }
            catch
            {
                // Every method ends with the same catch: clear the channel, then rethrow. This
                // makes the next call on this proxy start on a fresh connection instead of reusing
                // one that may be faulted. The catch has no exception type, so any failure resets
                // the connection, not only communication errors.
                this.Channel = null;
                // A bare throw keeps the original exception and its stack trace for the caller.
                // This method never swallows an error or returns a partial result.
                throw;
            }
        }

        /// <summary>
        /// Updates the Firm Office
        /// </summary>
        /// <param name="request">The firm office to update.</param>
        /// <returns>FirmOffice as firm office object with all the parameters.</returns>
        public FirmOffice UpdateFirmOffice(FirmOffice request)
        {
            try
            {
                // Localize address
                FirmOffice firmOffice = this.Channel.UpdateFirmOffice(request);
                // The reply to an update is localized the same way as a create. A null reply
                // throws inside the try and resets the channel.
                if (firmOffice.OfficeAddress != null && firmOffice.OfficeAddress.Addresses != null)
                {
                    firmOffice.OfficeAddress.Addresses = FirmLocalizationHelper.LocalizeAddresses(firmOffice.OfficeAddress.Addresses);
                }
                return firmOffice;
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method retrieves firm office from the office guid.
        /// </summary>
        /// <param name="officeGuid">The office guid.</param>
        public FirmOffice GetOfficeFromOfficeGuid(Guid officeGuid)
        {
            try
            {
                FirmOffice firmOffice = this.Channel.GetOfficeFromOfficeGuid(officeGuid);
                // Same localization as create and update. A null office from the service throws
                // here rather than being returned to the caller.
                if (firmOffice.OfficeAddress != null && firmOffice.OfficeAddress.Addresses != null)
                {
                    firmOffice.OfficeAddress.Addresses = FirmLocalizationHelper.LocalizeAddresses(firmOffice.OfficeAddress.Addresses);
                }
                return firmOffice;
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method returns firmoffice list based on region id
        /// </summary>
        public FirmOfficeList GetOfficeFromFirmRegionGuid(Guid firmRegionGuid)
        {
            try
            {
                // Offices read by region are returned without address localization, unlike the
                // other office reads.
                return this.Channel.GetOfficeFromFirmRegionGuid(firmRegionGuid);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method gets all the Firm Offices.
        /// </summary>
        public FirmOfficeList GetAllFirmOffices()
        {
            try
            {
                // Localize address
                FirmOfficeList firmOfficeList = this.Channel.GetAllFirmOffices();
                // The list is not checked for null, so a null reply throws inside the try and
                // resets the channel. Each office is localized in turn. An office with no address
                // block or no address collection is left as it is, and an empty list is returned
                // unchanged.
                firmOfficeList.ForEach(delegate(FirmOffice firmOffice)
                {
                    if (firmOffice.OfficeAddress != null && firmOffice.OfficeAddress.Addresses != null)
                    {
                        firmOffice.OfficeAddress.Addresses = FirmLocalizationHelper.LocalizeAddresses(firmOffice.OfficeAddress.Addresses);
                    }
                });
                return firmOfficeList;
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Gets the list of all firm offices.
        /// </summary>
        /// <returns>A list of all firm offices if successful, otherwise an an exception is thrown.</returns>
        public FirmOfficeList GetAllFirmOfficesForDM()
        {
            try
            {
                // Localize address
                FirmOfficeList firmOfficeList = this.Channel.GetAllFirmOfficesForDM();
                // Same localization as GetAllFirmOffices, applied to the list returned by the DM
                // operation. A null list throws inside the try and resets the channel.
                firmOfficeList.ForEach(delegate(FirmOffice firmOffice)
                {
                    if (firmOffice.OfficeAddress != null && firmOffice.OfficeAddress.Addresses != null)
                    {
                        firmOffice.OfficeAddress.Addresses = FirmLocalizationHelper.LocalizeAddresses(firmOffice.OfficeAddress.Addresses);
                    }
                });
                return firmOfficeList;
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method deletes the firm office
        /// </summary>
        /// <param name="request">The firm office to delete.</param>        
        public void DeleteFirmOffice(FirmOffice request)
        {
            try
            {
                // The office is passed to the service as given. A failed delete resets the channel
                // and rethrows.
                this.Channel.DeleteFirmOffice(request);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method creates firm department.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>returns firmDepartmentList.</returns>
        public FirmDepartmentList CreateFirmDepartments(FirmDepartmentList request)
        {
            try
            {
                // Departments are created in one call. The list the service returns is passed back
                // without changes.
                return this.Channel.CreateFirmDepartments(request);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method updates the given firm departments.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>returns  firmDepartmentList</returns>
        public FirmDepartmentList UpdateFirmDepartments(FirmDepartmentList request)
        {
            try
            {
                return this.Channel.UpdateFirmDepartments(request);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method returns Firm Department, calling function will pass Firm Department GUID as method parameter
        /// Returns Firm Department object which holds details of Firm Department
        /// i.e. FirmDepartmentGUID, DepartmentName, DepartmentDescription and so on.. 
        /// </summary>
        /// <param name="firmDepartmentGuid">The firmDepartmentGuid</param>
        /// <returns>Firm department</returns>
        public FirmDepartment GetFirmDepartmentFromFirmDepartmentGuid(Guid firmDepartmentGuid)
        {
            try
            {
                return this.Channel.GetFirmDepartmentFromFirmDepartmentGuid(firmDepartmentGuid);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method retrieves all the firm departments.
        /// </summary> 
        /// <returns>List of Firm Departments.</returns>
        public FirmDepartmentList GetAllFirmDepartments()
        {
            try
            {
                return this.Channel.GetAllFirmDepartments();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method retrieves the firm departments with permission.
        /// </summary> 
        /// <returns>List of Firm Departments.</returns>
        public FirmDepartmentList GetAllFirmDepartmentsWithPermission()
        {
            try
            {
                return this.Channel.GetAllFirmDepartmentsWithPermission();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Gets the list of firm departments.
        /// </summary>
        /// <returns>List of all firm departments.</returns>
        public FirmDepartmentList GetAllFirmDepartmentsForDM()
        {
            try
            {
                return this.Channel.GetAllFirmDepartmentsForDM();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// DeleteFirmDepartments method deletes the given Firm Departments.
        /// </summary>
        /// <param name="firmDepartments">The request.</param>
        public void DeleteFirmDepartments(FirmDepartmentList firmDepartments)
        {
            try
            {
                this.Channel.DeleteFirmDepartments(firmDepartments);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Manages and updates the list of FirmClientStaffAssignments.
        /// </summary>
        /// <param name="firmClientStaffAssignmentList">A collection of FirmClientStaffAssignments to manage and update.</param>
        /// <returns>A list of the managed and updated FirmClientStaffAssignments if successful, otherwise an exception is thrown.</returns>
        public FirmClientStaffAssignmentList ManageFirmClientStaffAssignments(FirmClientStaffAssignmentList firmClientStaffAssignmentList)
        {
            try
            {
                // Assignments are managed in one call. An exception resets the channel and leaves
                // no partial result on this side.
                return this.Channel.ManageFirmClientStaffAssignments(firmClientStaffAssignmentList);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Gets the list of all firm client staff assignments.
        /// </summary>
        /// <returns>A list of all firm client staff assignments if successful, otherwise an exception is thrown.</returns>
        public FirmClientStaffAssignmentList GetAllFirmClientStaffAssignments()
        {
            try
            {
                return this.Channel.GetAllFirmClientStaffAssignments();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Gets the list of all firm client staff assignments.
        /// </summary>
        /// <returns>A list of all firm client staff assignments if successful, otherwise an exception is thrown.</returns>
        public FirmClientStaffAssignmentList GetAllFirmClientStaffAssignmentsForDM()
        {
            try
            {
                // This calls the DM remote operation for firm client staff assignments.
                return this.Channel.GetAllFirmClientStaffAssignmentsForDM();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// creates multiple firm office
        /// </summary>
        /// <param name="officeListRequest">The request.</param>
        /// <returns>FirmOfficeList collection based on the firm office request</returns>
        public FirmOfficeList CreateMulitpleOffice(FirmOfficeList officeListRequest)
        {
            try
            {
                // Localize address
                FirmOfficeList firmOfficeList = this.Channel.CreateMulitpleOffice(officeListRequest);
                // The offices returned by the create call are localized before they are returned.
                // If localizing any office throws, the whole call fails and the channel is reset,
                // even though the offices were already created remotely.
                firmOfficeList.ForEach(delegate(FirmOffice firmOffice)
                {
                    if (firmOffice.OfficeAddress != null && firmOffice.OfficeAddress.Addresses != null)
                    {
                        firmOffice.OfficeAddress.Addresses = FirmLocalizationHelper.LocalizeAddresses(firmOffice.OfficeAddress.Addresses);
                    }
                });
                return firmOfficeList;
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method returns FirmOffice and Firm Business Unit list based on permission object id
        /// </summary>
        public OfficeAndBusinessUnitDetails GetAllFirmOfficesAndBusinessUnits(long permissionIntId)
        {
            try
            {
                // The permission id is passed through unchanged. This proxy does no localization
                // or filtering on the result.
                return this.Channel.GetAllFirmOfficesAndBusinessUnits(permissionIntId);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method returns regions available in firm (those have atleast one firm office with draft/active status) and that user can have access to
        /// </summary>
        /// <param name="permissionIntID">permission id</param>
        /// <returns>OfficeRegion object with all specified regions in office</returns>
        public OfficeRegion GetAllRegionsAndOfficeWithPermission(long permissionIntID)
        {
            try
            {
                // The region and office data come back as the service sends them, with no address
                // localization on this path.
                return this.Channel.GetAllRegionsAndOfficeWithPermission(permissionIntID);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        #endregion
    }
}
