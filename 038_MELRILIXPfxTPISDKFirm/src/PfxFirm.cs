/*
 * Fetches firm-wide settings lists through the PSI.ComInterop FirmIntegrationClass and turns each
 * serialized reply into a typed list object. The constructor stores the session GUID and derives a
 * target processor ID from it. Every getter then sends the same three values (source ID, target ID
 * and session) to GetFirmSettings, together with its own integer selector and a string argument.
 * The 31 getters use the selectors 0 through 30, each exactly once, and only GetBusinessUnits and
 * GetFirmCustomClientSubType pass a non-empty argument. A null or empty reply yields null; any
 * other reply goes to Common.XslHelper.DeserializeObject with the getter's return type.
 */
using System;
using System.Collections.Generic;
using MELRILIX.Pfx.TPI.SDK.Client;
using MELRILIX.Pfx.TPI.SDK.Staff;
using System.Runtime.InteropServices;

namespace MELRILIX.Pfx.TPI.SDK.Firm
{
    /// <summary>
    /// ComVisible(false) keeps this class out of COM type export. COM clients use it through the
    /// CCW.PfxFirm wrapper, which creates it in SetSessionGuid.
    /// </summary>
    [ComVisible(false)]
    public class PfxFirm : Client.Interfaces.Common.IPfxFirm
    {
        /// <summary>
        /// Created once in the constructor and reused by every getter; no getter creates its own
        /// integration object.
        /// </summary>
        private PSI.ComInterop.FirmIntegrationClass firmIntegration;
        /// <summary>
        /// Assigned in the constructor and sent unchanged on every GetFirmSettings call. The
        /// empty-string initializer is overwritten before any getter can run.
        /// </summary>
        private string PfxSessionGuid = string.Empty;        
        /// <summary>
        /// Computed once at construction from the session passed to the constructor. No getter
        /// recomputes it, so it always reflects that session.
        /// </summary>
        private int TargetProcessorID;
        /// <summary>
        /// Fixed source ID sent on every call and also the base the target ID is offset from. Field
        /// initializers run before the constructor body, so it is already 101 when the constructor
        /// reads it.
        /// </summary>
        private int SourceProcessorID = 101;

        /// <summary>
        /// Creates the integration object and resolves the target ID before any getter runs. After
        /// that, each getter only reads stored state and makes a single GetFirmSettings call.
        /// </summary>
        public PfxFirm(string pfxSessionGuid)
        {
            firmIntegration = new PSI.ComInterop.FirmIntegrationClass();
            PfxSessionGuid = pfxSessionGuid;
            // Target equals source plus the platform ID returned for this session; for example, a
            // platform ID of 2 gives 101 + 2 = 103. Any exception from the authentication lookup
            // propagates out of the constructor.
            TargetProcessorID = SourceProcessorID + MELRILIX.Pfx.TPI.SDK.Security.Authentication.GetTargetPlatformID(PfxSessionGuid);
        }
        #region IFirmManager Members

        /// <summary>
        /// Returns a plain List&lt;FirmEmailType&gt; rather than a named list class. The CCW
        /// wrapper copies it to an array either way.
        /// </summary>
        public List<Client.FirmEmailType> GetFirmEmailTypes()
        {
            // Selector 0 with an empty argument string. The reply is a string that
            // DeserializeObject reads as the serialized form of the return type.
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 0, string.Empty);
            // IsNullOrEmpty covers both a null reply and an empty one, so neither reaches the
            // deserializer.
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<List<MELRILIX.Pfx.TPI.SDK.Client.FirmEmailType>>(stream);
            }
            // A null result means the integration returned nothing, which is distinct from an
            // empty list produced by deserializing a non-empty reply.
            return null;
        }

        public List<Client.FirmAddressType> GetFirmAddressTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 1, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<List<MELRILIX.Pfx.TPI.SDK.Client.FirmAddressType>>(stream);
            }
            return null;
        }

        public List<Client.FirmPhoneType> GetFirmPhoneTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 2, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<List<MELRILIX.Pfx.TPI.SDK.Client.FirmPhoneType>>(stream);
            }
            return null;
        }

        public List<FirmInstantMessengerType> GetFirmInstantMessengerTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 3, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<List<FirmInstantMessengerType>>(stream);
            }
            return null;
        }

        /// <summary>
        /// Providers use selector 6 and a named list type, while the instant messenger types at
        /// selector 3 come back as List&lt;T&gt;. They are separate calls with separate reply
        /// shapes.
        /// </summary>
        public FirmInstantMessengerProviderList GetAllFirmInstantMessengerProviders()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 6, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.FirmInstantMessengerProviderList>(stream);
            }
            return null;
        }

        public FirmOfficeList GetAllOffices()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 11, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.FirmOfficeList>(stream);
            }
            return null;
        }

        public BusinessUnitList GetBusinessUnits(Guid officeGuid)
        {
            // officeGuid becomes the fifth argument through Guid.ToString(), the hyphenated
            // 36-character form. Selector 12 is the only call here that sends a GUID.
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 12, officeGuid.ToString());
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.BusinessUnitList>(stream);
            }
            return null;
        }

        public CountryList GetAllCountries()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 9, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<MELRILIX.Pfx.TPI.SDK.Client.CountryList>(stream);
            }
            return null;
        }

        public StateProvinceList GetAllStateProvinces()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 10, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<MELRILIX.Pfx.TPI.SDK.Client.StateProvinceList>(stream);
            }
            return null;
        }

        /// <summary>
        /// Selectors do not follow method order: honorifics use 29 and suffixes use 30, the two
        /// highest values in the file.
        /// </summary>
        public Client.HonorificList GetAllHonorifics()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 29, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.HonorificList>(stream);
            }
            return null;
        }

        public SuffixList GetAllSuffix()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 30, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<SuffixList>(stream);
            }
            return null;
        }

        /// <summary>
        /// Selector 5 with a List&lt;T&gt; result. This getter and the email, address, phone and
        /// instant messenger type getters are the only five that return List&lt;T&gt;.
        /// </summary>
        public List<Client.FirmClientStaffAssignment> GetClientStaffAssignmentTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 5, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<List<MELRILIX.Pfx.TPI.SDK.Client.FirmClientStaffAssignment>>(stream);
            }
            return null;
        }

        public EmployeePlanSubEntityTypeList GetEmployeePlanSubEntityTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 4, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.EmployeePlanSubEntityTypeList>(stream);
            }
            return null;
        }

        public ClientStatusList GetAllClientStatus()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 7, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.ClientStatusList>(stream);
            }
            return null;
        }

        public ClientClassList GetAllClientClasses()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 8, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.ClientClassList>(stream);
            }
            return null;
        }

        public FirmLineOfBusinessList GetAllFirmLineOfBusiness()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 13, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.FirmLineOfBusinessList>(stream);
            }
            return null;
        }

        public FirmPrimaryServiceTypeList GetFirmPrimaryServiceTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 14, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.FirmPrimaryServiceTypeList>(stream);
            }
            return null;
        }

        public CorporationTypeList GetAllCorporationTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 15, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.CorporationTypeList>(stream);
            }
            return null;
        }

        public PartnershipTypeList GetAllPartnershipTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 17, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.PartnershipTypeList>(stream);
            }
            return null;
        }

        public FiduciaryTypeList GetAllFiduciaryTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 18, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.FiduciaryTypeList>(stream);
            }
            return null;
        }

        public ExemptOrganizationTypeList GetAllOrganizationTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 19, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.ExemptOrganizationTypeList>(stream);
            }
            return null;
        }

        public BusinessCodeList GetAllBusinessCodes()
        {
            // Business codes use 16 even though this getter sits after the ones using 17, 18 and
            // 19. The selector, not the method's position, decides which reply comes back.
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 16, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.BusinessCodeList>(stream);
            }
            return null;
        }

        public FirmCustomClientTypeList GetAllFirmCustomClientTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 20, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.FirmCustomClientTypeList>(stream);
            }
            return null;
        }

        public FirmCustomClientSubTypeList GetFirmCustomClientSubType(string customClientName)
        {
            // customClientName is passed as given, so a null or empty name reaches GetFirmSettings
            // unchanged. Whatever reply it gives for such a name decides whether this method
            // returns null or a list.
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 21, customClientName);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Client.FirmCustomClientSubTypeList>(stream);
            }
            return null;
        }

        /// <summary>
        /// The Staff getters from here use selectors 22 to 28 and deserialize into Staff namespace
        /// list types. Salary types, hire types and teams take 27, 26 and 25, the reverse of their
        /// order in this file.
        /// </summary>
        public StaffStatusList GetAllStaffStatus()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 22, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Staff.StaffStatusList>(stream);
            }
            return null;
        }

        public FirmDepartmentList GetAllFirmDepartments()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 23, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Staff.FirmDepartmentList>(stream);
            }
            return null;
        }

        public FirmPositionList GetAllFirmPositions()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 24, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Staff.FirmPositionList>(stream);
            }
            return null;
        }

        public SalaryTypeList GetAllSalaryTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 27, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Staff.SalaryTypeList>(stream);
            }
            return null;
        }

        public HireTypeList GetAllHireTypes()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 26, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Staff.HireTypeList>(stream);
            }
            return null;
        }

        public TeamList GetAllTeams()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 25, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<Staff.TeamList>(stream);
            }
            return null;
        }

        /// <summary>
        /// Selector 28, the last Staff selector. Deserializes into SecurityGroupBasicList, whose
        /// entries the CCW wrapper returns as an ISecurityGroupBasic array.
        /// </summary>
        public SecurityGroupBasicList GetSecurityGroups()
        {
            var stream = this.firmIntegration.GetFirmSettings(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 28, string.Empty);
            if (!string.IsNullOrEmpty(stream))
            {
                return Common.XslHelper.DeserializeObject<SecurityGroupBasicList>(stream);
            }
            return null;
        }
        #endregion
    }
}
