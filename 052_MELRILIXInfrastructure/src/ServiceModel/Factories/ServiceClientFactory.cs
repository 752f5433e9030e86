using System;
using System.Collections.Generic;
using MELRILIX.Infrastructure.ServiceModel.Interfaces;

namespace MELRILIX.Infrastructure.ServiceModel.Factories
{
    /// <summary>
    ///     The ServiceClient factory builds a ServiceClient object with given parameters (ie endpoint name and
    ///     type parameter, etc)
    /// </summary>
    internal sealed class ServiceClientFactory : BaseFactory<string>, IServiceClientFactory
    {
        #region Constructor(s)

        /// <summary>
        ///     Initializes a new instance of the <see cref="ServiceClientFactory" /> class.
        /// </summary>
        public ServiceClientFactory()
        {
        }

        #endregion

        #region IServiceClientFactory Members

        /// <summary>
        ///     Creates an instance of the service client based on
        ///     the [endpoint name] which can be found in a ServiceClientConfiguration.config file.
        /// </summary>
        /// <typeparam name="TServiceContract">
        ///     Specifies the service contract interface to use to
        ///     create the AutoClient for communication.
        /// </typeparam>
        /// <returns>
        ///     An instance of TServiceContract suitable for performing WCF I/O operations.
        /// </returns>
        public TServiceContract GetInstance<TServiceContract>()
        {
            // An empty name stands for the default endpoint and goes into the lookup key, so
            // calling this overload and passing "" reach the same client.
            return GetInstance<TServiceContract>(string.Empty);
        }

        /// <summary>
        ///     Creates an instance of the service client based on
        ///     the [endpoint name] which can be found in a ServiceClientConfiguration.config file.
        /// </summary>
        /// <typeparam name="TServiceContract">
        ///     Specifies the service contract interface to use to
        ///     create the AutoClient for communication.
        /// </typeparam>
        /// <param name="endpointName">The endpoint name to find the Service Contract by.</param>
        /// <returns>
        ///     An instance of TServiceContract suitable for performing WCF I/O operations.
        /// </returns>
        public TServiceContract GetInstance<TServiceContract>(string endpointName)
        {
            // Once the inherited Disposed flag is set, no client is handed out, whether cached or
            // new.
            if (Disposed) throw new ObjectDisposedException(typeof(ServiceClientFactory).FullName);
            // The key pairs the contract type with the endpoint name, so one contract reached
            // through two named endpoints gets two distinct keys, e.g. (IFoo, "") and (IFoo,
            // "secondary").
            var key = new KeyValuePair<Type, string>(typeof(TServiceContract), endpointName);
            // Only the channel is returned, cast to the contract; a channel that does not
            // implement TServiceContract makes the cast throw InvalidCastException.
            return (TServiceContract)GetServiceClientOrCreate<TServiceContract>(key, endpointName).Channel;
        }

        /// <summary>
        ///     Returns the ServiceClient instead of the channel within it.
        /// </summary>
        /// <typeparam name="TServiceContract">The type of the service contract.</typeparam>
        /// <remarks>Used primarily during testing for setting the timeout during a test case</remarks>
        /// <returns>ServiceClient whose ability to manage the endpoint with more control.</returns>
        public IServiceClient GetServiceClient<TServiceContract>()
        {
            return GetServiceClient<TServiceContract>(string.Empty);
        }

        /// <summary>
        ///     Returns the ServiceClient instead of the channel within it (for a particular endpoint)
        /// </summary>
        /// <typeparam name="TServiceContract">The type of the service contract.</typeparam>
        /// <param name="endpointName">Name of the endpoint.</param>
        /// <remarks>Used primarily during testing for setting the timeout during a test case</remarks>
        /// <returns>ServiceClient whose ability to manage the endpoint with more control.</returns>
        public IServiceClient GetServiceClient<TServiceContract>(string endpointName)
        {
            if (Disposed) throw new ObjectDisposedException(typeof(ServiceClientFactory).FullName);
            // Built exactly as in GetInstance, so both methods resolve a given contract and
            // endpoint name through the same key.
            var key = new KeyValuePair<Type, string>(typeof(TServiceContract), endpointName);
            return GetServiceClientOrCreate<TServiceContract>(key, endpointName);
        }

        #endregion
    }
}
