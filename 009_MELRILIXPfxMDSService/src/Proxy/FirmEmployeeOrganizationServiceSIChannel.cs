using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using MELRILIX.Pfx.MDS.Service.FirmEmployeeOrganizationService;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Encapsulates the Service Integration project's FirmEmployeeOrganizationService channel.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FirmEmployeeOrganizationServiceSIChannel : ProxyBase<FirmEmployeeOrganizationService.FirmEmployeeOrganizationService>, FirmEmployeeOrganizationService.FirmEmployeeOrganizationService
    {
        /// <summary>
        /// The endpoint configuration name must match an endpoint entry in the client configuration
        /// for the organization service.
        /// </summary>
        public FirmEmployeeOrganizationServiceSIChannel() : base("FirmEmployeeOrganizationServiceEndpointConfigurationName") { }
        /// <summary>
        /// The retry flags are passed to the base class unchanged.
        /// </summary>
        public FirmEmployeeOrganizationServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("FirmEmployeeOrganizationServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) { }

        #region FirmEmployeeOrganizationService Members

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmPositionList CreateFirmPositions(FirmPositionList firmPositions)
        {
            // Create and update each send the whole position list in one call and return a list of
            // the same type.
            try
            {
                return Channel.CreateFirmPositions(firmPositions);
            }
            catch
            {
                // Clearing Channel after any failure makes the next call open a new connection.
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Fwd'ing calls to new server object after needed serivce re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmPositionList UpdateFirmPositions(FirmPositionList firmPositions)
        {
            try
            {
                return Channel.UpdateFirmPositions(firmPositions);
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
        public FirmPosition GetFirmPositionFromFirmPositionGUID(Guid firmPositionGuid)
        {
            try
            {
                return Channel.GetFirmPositionFromFirmPositionGUID(firmPositionGuid);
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
        public FirmPositionList GetFirmPositionFromFirmGUID()
        {
            try
            {
                // No firm identifier is passed here, so which firm is meant is decided on the
                // service side.
                return Channel.GetFirmPositionFromFirmGUID();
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
        public FirmPositionList GetAllFromFirmPosition()
        {
            try
            {
                return Channel.GetAllFromFirmPosition();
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
        public FirmPositionList GetAllFromFirmPositionForDM()
        {
            try
            {
                // The ForDM variant is a separate service operation from GetAllFromFirmPosition,
                // though both return the same list type.
                return Channel.GetAllFromFirmPositionForDM();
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
        public void DeleteFirmPositions(FirmPositionList firmPositions)
        {
            
            // Delete returns nothing, so a normal return is the only sign of success; any failure
            // arrives as an exception.
            try
            {
                Channel.DeleteFirmPositions(firmPositions);
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }
        #endregion FirmEmployeeOrganizationService
    }
}
