using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using MELRILIX.Pfx.MDS.Service.FirmEmployeeProfile;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Encapsulates the Service Integration project's FirmEmployeeProfileService channel.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FirmEmployeeProfileServiceSIChannel : ProxyBase<FirmEmployeeProfileService>, FirmEmployeeProfileService
    {
        /// <summary>
        /// The endpoint configuration name must match an endpoint entry in the client configuration
        /// for the profile service.
        /// </summary>
        public FirmEmployeeProfileServiceSIChannel() : base("FirmEmployeeProfileServiceEndpointConfigurationName") { }
        /// <summary>
        /// The retry flags are passed to the base class unchanged.
        /// </summary>
        public FirmEmployeeProfileServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("FirmEmployeeProfileServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) { }

        #region FirmEmployeeProfileService

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAreaOfExpertise CreateFirmAreaOfExpertise(FirmAreaOfExpertise request)
        {
            // Every member of this class has the same pattern: forward the call, and on any
            // exception clear the channel and rethrow.
            try
            {
                return Channel.CreateFirmAreaOfExpertise(request);
            }
            catch
            {
                // Clearing Channel drops a connection that may be faulted, so the next call gets a
                // new one.
                Channel = null;// Reset needed when we support fail-over cases.
                // The bare throw keeps the original exception type and stack trace.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAreaOfExpertise UpdateFirmAreaOfExpertise(FirmAreaOfExpertise request)
        {
            try
            {
                // Updates are sent once; after a failure the caller cannot tell from this wrapper
                // whether the change was stored.
                return Channel.UpdateFirmAreaOfExpertise(request);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAreaOfExpertiseList ManageAreaOfExpertise(FirmAreaOfExpertiseList areaOfExpertiseList)
        {
            try
            {
                // ManageAreaOfExpertise sends a whole list in one call and returns a list, unlike
                // the single-item create and update.
                return Channel.ManageAreaOfExpertise(areaOfExpertiseList);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAreaOfExpertise GetFirmAreaOfExpertiseFromGUID(Guid firmAreaOfExpertiseGuid)
        {
            try
            {
                // Lookups by GUID pass the id unchanged; no empty-GUID check is done here.
                return Channel.GetFirmAreaOfExpertiseFromGUID(firmAreaOfExpertiseGuid);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public void DeleteFirmAreaOfExpertise(FirmAreaOfExpertise firmAreaOfExpertise)
        {
           
            try
            {
                // Delete has no return value, so any failure is visible only as the rethrown
                // exception.
                Channel.DeleteFirmAreaOfExpertise(firmAreaOfExpertise);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAreaOfExpertiseLevelList CreateFirmAreaOfExpertiseLevel(FirmAreaOfExpertiseLevelList request)
        {
            try
            {
                // The level operations take and return lists, unlike the single-item
                // area-of-expertise create and update.
                return Channel.CreateFirmAreaOfExpertiseLevel(request);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAreaOfExpertiseLevelList UpdateFirmAreaOfExpertiseLevel(FirmAreaOfExpertiseLevelList request)
        {
            try
            {
                return Channel.UpdateFirmAreaOfExpertiseLevel(request);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAreaOfExpertiseLevel GetFirmAreaOfExpertiseLevelFromGUID(Guid firmAreaOfExpertiseLevelGuid)
        {
            try
            {
                return Channel.GetFirmAreaOfExpertiseLevelFromGUID(firmAreaOfExpertiseLevelGuid);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAreaOfExpertiseList GetFirmAreaOfExpertiseByFirmGUID()
        {
            try
            {
                // No firm identifier is passed here, so which firm is meant is decided on the
                // service side.
                return Channel.GetFirmAreaOfExpertiseByFirmGUID();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAreaOfExpertiseLevelList GetFirmAreaOfExpertiseLevelFromFirmGUID()
        {
            try
            {
                return Channel.GetFirmAreaOfExpertiseLevelFromFirmGUID();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public void DeleteFirmAreaOfExpertiseLevel(FirmAreaOfExpertiseLevel firmAreaOfExpertiseLevel)
        {
            
            try
            {
                // A level deletion is forwarded once, with the same reset-and-rethrow handling.
                Channel.DeleteFirmAreaOfExpertiseLevel(firmAreaOfExpertiseLevel);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }


        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmStaffCustomFieldList GetAllFirmStaffCustomFields(Guid firmGuid)
        {
            try
            {
                // This overload takes an explicit firm GUID, while GetAllFromFirmStaffCustomField
                // takes none.
                return Channel.GetAllFirmStaffCustomFields(firmGuid);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmStaffCustomField CreateFirmStaffCustomField(FirmStaffCustomField request)
        {
            try
            {
                return Channel.CreateFirmStaffCustomField(request);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmStaffCustomField UpdateFirmStaffCustomField(FirmStaffCustomField request)
        {
            try
            {
                return Channel.UpdateFirmStaffCustomField(request);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmStaffCustomField GetFirmStafffCustomFieldFromFirmStaffCustomFieldGUID(Guid firmStaffCustomFieldGuid)
        {
            try
            {
                // The call name is forwarded as the service contract spells it, so it must not be
                // renamed here on its own.
                return Channel.GetFirmStafffCustomFieldFromFirmStaffCustomFieldGUID(firmStaffCustomFieldGuid);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmStaffCustomFieldList GetAllFromFirmStaffCustomField()
        {
            try
            {
                return Channel.GetAllFromFirmStaffCustomField();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmStaffCustomFieldList GetAllFirmStaffCustomFieldsFirmGuid(Guid firmGuid)
        {
            try
            {
                // This is a separate operation from GetAllFirmStaffCustomFields, even though both
                // take a firm GUID and return the same list type.
                return Channel.GetAllFirmStaffCustomFieldsFirmGuid(firmGuid);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public void DeleteFirmStaffCustomField(FirmStaffCustomField request)
        {

            try
            {
                // Custom field deletion returns nothing; success is known only from a normal
                // return.
                Channel.DeleteFirmStaffCustomField(request);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }


        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmStaffCustomFieldListValueList GetAllFromFirmStaffCustomFieldListValue()
        {
            try
            {
                return Channel.GetAllFromFirmStaffCustomFieldListValue();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmStaffCustomFieldListValueList GetFirmStaffCustomFieldListValueByFirmStaffCustomFieldIntId(long firmStaffCustomFieldIntlId)
        {
            try
            {
                // The list values are looked up by a long id, not a GUID like the other lookups.
                return Channel.GetFirmStaffCustomFieldListValueByFirmStaffCustomFieldIntId(firmStaffCustomFieldIntlId);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAreaOfExpertiseList GetAllFirmAreaOfExpertiseForDM()
        {
            try
            {
                // The ForDM variants are separate operations from the plain listings, though the
                // return types are the same.
                return Channel.GetAllFirmAreaOfExpertiseForDM();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAreaOfExpertiseLevelList GetAllFirmAreaOfExpertiseLevelForDM()
        {
            try
            {
                // The same reset-and-rethrow pattern applies, so a failure here also drops the
                // shared channel for every other member.
                return Channel.GetAllFirmAreaOfExpertiseLevelForDM();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }
#endregion FirmEmployeeProfileService
    }
}
