using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using MELRILIX.Pfx.MDS.Service.FirmCatalog;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Encapsulates the Service Integration project's FirmCatalogService channel.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FirmCatalogServiceSIChannel : ProxyBase<FirmCatalogService>, FirmCatalogService
    {
        /// <summary>
        /// The endpoint configuration name must match an endpoint entry in the client configuration
        /// for the firm catalog service.
        /// </summary>
        public FirmCatalogServiceSIChannel() : base("FirmCatalogServiceEndpointConfigurationName") { }
        /// <summary>
        /// The retry flags are passed to the base class unchanged.
        /// </summary>
        public FirmCatalogServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("FirmCatalogServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) { }

        #region FirmCatalogService Members

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmAddressTypeList GetAllFirmAddressTypes()
        {
            // Each catalog lookup takes no arguments and is forwarded with the same
            // reset-and-rethrow pattern.
            try
            {
                return Channel.GetAllFirmAddressTypes();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmEmailTypeList GetAllFirmEmailTypes()
        {
            try
            {
                return Channel.GetAllFirmEmailTypes();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmPhoneTypeList GetAllFirmPhoneTypes()
        {
            try
            {
                return Channel.GetAllFirmPhoneTypes();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Used to localize list of firm languages
        /// </summary>
        public FirmLanguageList GetAllFirmLanuages()
        {
            // This member never calls the service; the list comes from FirmLocalizationHelper.
            try
            {
                return FirmLocalizationHelper.LocalizeFirmCatalogLanguage();
            }
            catch
            {
                // The channel is still cleared when localization fails, even though no service
                // call was made.
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmInstantMessengerTypeList GetAllFirmInstantMessengerTypes()
        {
            try
            {
                return Channel.GetAllFirmInstantMessengerTypes();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmInstantMessengerProviderList GetAllFromFirmInstantMessengerProvider()
        {
            try
            {
                // GetAllFromFirmInstantMessengerProvider and GetAllFirmInstantMessengerProviders
                // return the same list type; each forwards to its own service operation.
                return Channel.GetAllFromFirmInstantMessengerProvider();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }

        /// <summary>
        /// Forwards calls to the new server object after needed service re-set.
        /// Reset needed when we support fail-over cases.
        /// </summary>
        public FirmInstantMessengerProviderList GetAllFirmInstantMessengerProviders()
        {
            try
            {
                return Channel.GetAllFirmInstantMessengerProviders();
            }
            catch
            {
                Channel = null;// Reset needed when we support fail-over cases.
                throw;
            }
        }
        #endregion FirmCatalogService
    }
}
