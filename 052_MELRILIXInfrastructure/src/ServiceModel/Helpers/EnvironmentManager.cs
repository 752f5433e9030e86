using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using MELRILIX.Infrastructure.ServiceModel.Configuration;

namespace MELRILIX.Infrastructure.ServiceModel.Helpers
{
    /// <summary>
    ///     Provides access to the underlying environment information for a WCF client server
    ///     communications.
    /// </summary>
    public static class EnvironmentManager
    {
        private static MelrilixEnvironment environment;
        /// <summary>
        /// Read once, from the machine-level variable only, when the class is initialised. A user-
        /// or process-level CCHNGEnv is ignored, a change needs a restart, and an unset variable
        /// gives null.
        /// </summary>
        private static string environmentName = Environment.GetEnvironmentVariable("CCHNGEnv", EnvironmentVariableTarget.Machine);

        /// <summary>
        ///     Initializes the environment using the CCHNGEnv environment
        ///     variable setting, if available.
        /// </summary>
        public static void Load()
        {
            // Each call rereads both configuration sections and replaces the previous environment.
            environment = new MelrilixEnvironment(environmentName);
        }

        /// <summary>
        ///     Resolves an tokenized URI into the appropriate URI using the runtime environment
        ///     as a replacement string for the URI template.
        /// </summary>
        /// <param name="uri">The URI to transform.</param>
        /// <returns>
        ///     A URI based suitable for the current environment.
        /// </returns>
        public static string ResolveUri(string uri)
        {
            // The uri is a format string: literal braces must be doubled, and a placeholder other
            // than {0} throws FormatException.
            return string.Format(uri, environmentName);
        }

        #region Configuration

        /// <summary>
        ///     Gets the endpoint address of the service contract based on endpoint.
        /// </summary>
        /// <param name="endpoint">The endpoint information used to create a binding.</param>
        /// <returns>
        ///     An instance of <see cref="EndpointAddress" /> appropriate for the protocol and endpoint
        ///     specified.
        /// </returns>
        internal static EndpointAddress GetEndpointAddress(EndpointElement endpoint)
        {
            // Requires a prior Load or GetEndpointInfo call; only GetEndpointInfo loads on demand,
            // and the environment is null until then.
            return environment.GetEndpointAddress(endpoint);
        }

        /// <summary>
        ///     Gets the type of binding and configuration values to use when sending service requests.
        /// </summary>
        /// <param name="endpoint">The endpoint information used to create a binding.</param>
        /// <returns>
        ///     An instance of <see cref="Binding" /> appropriate for the protocol and endpoint
        ///     specified.
        /// </returns>
        internal static Binding GetBinding(EndpointElement endpoint)
        {
            return environment.GetBinding(endpoint);
        }

        /// <summary>
        ///     Gets the list of endpoint behavior of the service contract based on endpoint.
        /// </summary>
        /// <param name="endpoint">The endpoint information used to create an endpoint behaviors.</param>
        /// <returns> 
        /// An instance of list of <see cref="IEndpointBehavior" /> appropriate for the protocol and endpoint specified.
        ///     specified.
        ///</returns> 
        internal static List<IEndpointBehavior> GetEndpointBehaviors(EndpointElement endpoint)
        {
            return environment.GetEndpointBehavior(endpoint);
        }

        /// <summary>
        ///     Gets the endpoint configuration information.
        /// </summary>
        /// <param name="serviceContractName">Name of the service contract.</param>
        /// <param name="endpointName">
        ///     Name of the endpoint. Use this when there can be more than one endpoint
        ///     registered for each service contract.
        /// </param>
        /// <returns>
        ///     An instance of <see cref="EndpointElement" /> appropriate for the service contract and endpoint
        ///     specified.
        /// </returns>
        internal static EndpointElement GetEndpointInfo(string serviceContractName, string endpointName)
        {
            // The null check is not locked, so concurrent first calls can each run Load, and the
            // last assignment wins.
            if( environment == null ) Load();
            return environment.GetEndpointInfo(serviceContractName, endpointName);
        }

        #endregion
    };
}
