/*
 * Exposes firm-level lookup data to COM clients by wrapping the managed Firm.PfxFirm. That inner
 * object fetches each set of settings for a session and deserializes it into a list object. A
 * caller must first call SetSessionGuid, which builds the inner manager that every getter shares.
 * Each getter then forwards to the same-named method on that manager and copies the returned
 * collection into an array, because the COM interface returns arrays of interface types rather
 * than generic lists. A null result from the manager passes through as null, while an empty
 * collection becomes an empty array, so a COM caller sees the two cases differently.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace MELRILIX.Pfx.TPI.SDK.Firm.CCW
{
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so clients reach this
    /// object through the interfaces it implements. The fixed Guid keeps the COM class identifier
    /// the same between builds and registrations.
    /// </summary>
    [
     ClassInterface(ClassInterfaceType.None),
     Guid("28A85990-3C26-48B8-B549-D3E643AFCA33")
    ]
    public class PfxFirm : Client.Interfaces.Common.CCW.IPfxFirm
    {
        /// <summary>
        /// Stays null until SetSessionGuid runs. Every getter dereferences it without a check, so
        /// SetSessionGuid must be called first; a getter called earlier throws
        /// NullReferenceException.
        /// </summary>
        private MELRILIX.Pfx.TPI.SDK.Firm.PfxFirm firmManager;

        /// <summary>
        /// COM activation needs a public parameterless constructor, so the session is supplied
        /// afterwards through SetSessionGuid instead of as a constructor argument.
        /// </summary>
        public PfxFirm() { }

        #region IPfxFirm Members

        /// <summary>
        /// Can be called more than once. Each call replaces the inner manager, and every later
        /// getter runs against the newest session.
        /// </summary>
        public void SetSessionGuid(string pfxSessionGuid)
        {
            // The manager's constructor resolves the target processor ID from this session. That
            // lookup happens here, once per SetSessionGuid call, and not on each getter.
            this.firmManager = new Firm.PfxFirm(pfxSessionGuid);
        }

        /// <summary>
        /// Every getter below follows the same steps: call the manager, return null if it returned
        /// null, otherwise copy into a new array. Only the element type and the forwarded method
        /// change.
        /// </summary>
        public Interfaces.IFirmClientStaffAssignment[] GetClientStaffAssignmentTypes()
        {
            var list = this.firmManager.GetClientStaffAssignmentTypes();
            if (list != null)
            {
                // ToArray allocates a new array, but the elements are the same objects the manager
                // deserialized. An empty list gives a zero-length array, not null. The concrete
                // element array is returned as the interface array through array covariance.
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IFirmAddressType[] GetFirmAddressTypes()
        {
            var socialmedialist = this.firmManager.GetFirmAddressTypes();
            if (socialmedialist != null)
            {
                return socialmedialist.ToArray();
            }

            return null;
        }

        public Interfaces.IFirmEmailType[] GetFirmEmailTypes()
        {
            var list = this.firmManager.GetFirmEmailTypes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IFirmInstantMessengerType[] GetFirmInstantMessengerTypes()
        {
            var list = this.firmManager.GetFirmInstantMessengerTypes();
            if (list != null)
            {
                return list.ToArray();
            }

            return null;
        }

        public Interfaces.IFirmPhoneType[] GetFirmPhoneTypes()
        {
            var list = this.firmManager.GetFirmPhoneTypes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }        
        #endregion

        public Interfaces.IFirmInstantMessengerProvider[] GetAllFirmInstantMessengerProviders()
        {
            var list = this.firmManager.GetAllFirmInstantMessengerProviders();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IFirmOffice[] GetAllOffices()
        {
            var list = this.firmManager.GetAllOffices();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        /// <summary>
        /// The only getter that forwards a Guid. The manager turns officeGuid into a string
        /// argument for the integration call, so the business units returned depend on the office
        /// passed.
        /// </summary>
        public Interfaces.IBusinessUnit[] GetBusinessUnits(Guid officeGuid)
        {
            var list = this.firmManager.GetBusinessUnits(officeGuid);
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.ICountry[] GetAllCountries()
        {
            var list = this.firmManager.GetAllCountries();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IStateProvince[] GetAllStateProvinces()
        {
            var list = this.firmManager.GetAllStateProvinces();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IFirmEmployeePlanSubEntityType[] GetEmployeePlanSubEntityTypes()
        {
            var list = this.firmManager.GetEmployeePlanSubEntityTypes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IClientStatus[] GetAllClientStatus()
        {
            var list = this.firmManager.GetAllClientStatus();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IClientClass[] GetAllClientClasses()
        {
            var list = this.firmManager.GetAllClientClasses();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IFirmLineOfBusiness[] GetAllFirmLineOfBusiness()
        {
            var list = this.firmManager.GetAllFirmLineOfBusiness();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IFirmPrimaryServiceType[] GetFirmPrimaryServiceTypes()
        {
            var list = this.firmManager.GetFirmPrimaryServiceTypes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.ICorporationType[] GetAllCorporationTypes()
        {
            var list = this.firmManager.GetAllCorporationTypes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IPartnershipType[] GetAllPartnershipTypes()
        {
            var list = this.firmManager.GetAllPartnershipTypes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IFiduciaryType[] GetAllFiduciaryTypes()
        {
            var list = this.firmManager.GetAllFiduciaryTypes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IExemptOrganizationType[] GetAllOrganizationTypes()
        {
            var list = this.firmManager.GetAllOrganizationTypes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IBusinessCode[] GetAllBusinessCodes()
        {
            var list = this.firmManager.GetAllBusinessCodes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Client.Interfaces.IFirmCustomClientType[] GetAllFirmCustomClientTypes()
        {
            var list = this.firmManager.GetAllFirmCustomClientTypes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        /// <summary>
        /// customClientName is forwarded unchanged, including null or empty. Apart from
        /// SetSessionGuid, this and GetBusinessUnits are the only members that take an argument.
        /// </summary>
        public Client.Interfaces.IFirmCustomClientSubType[] GetFirmCustomClientSubType(string customClientName)
        {
            var list = this.firmManager.GetFirmCustomClientSubType(customClientName);
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        /// <summary>
        /// From here the getters return Staff interface types, matching the Staff list classes the
        /// manager deserializes into. The null check and array copy are otherwise identical.
        /// </summary>
        public Staff.Interfaces.IStaffStatus[] GetAllStaffStatus()
        {
            var list = this.firmManager.GetAllStaffStatus();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Staff.Interfaces.IFirmDepartment[] GetAllFirmDepartments()
        {
            var list = this.firmManager.GetAllFirmDepartments();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Staff.Interfaces.IFirmPosition[] GetAllFirmPositions()
        {
            var list = this.firmManager.GetAllFirmPositions();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Staff.Interfaces.ISalaryType[] GetAllSalaryTypes()
        {
            var list = this.firmManager.GetAllSalaryTypes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Staff.Interfaces.IHireType[] GetAllHireTypes()
        {
            var list = this.firmManager.GetAllHireTypes();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Staff.Interfaces.ITeam[] GetAllTeams()
        {
            var list = this.firmManager.GetAllTeams();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        /// <summary>
        /// The manager deserializes into SecurityGroupBasicList. Its elements surface here as
        /// ISecurityGroupBasic entries.
        /// </summary>
        public Staff.Interfaces.ISecurityGroupBasic[] GetSecurityGroups()
        {
            var list = this.firmManager.GetSecurityGroups();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.IHonorific[] GetAllHonorifics()
        {
            var list = this.firmManager.GetAllHonorifics();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }

        public Interfaces.ISuffix[] GetAllSuffix()
        {
            var list = this.firmManager.GetAllSuffix();
            if (list != null)
            {
                return list.ToArray();
            }
            return null;
        }
    }
}
