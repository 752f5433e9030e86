using System;

namespace MELRILIX.Infrastructure.ServiceModel.Interfaces
{
    /// <summary>
    ///     An interface for the Service Client Factory used to create service clients to communicate with
    ///     WCF enabled endpoints.
    /// </summary>
    public interface IServiceClientFactory : IDisposable
    {
        /// <summary>
        ///     Creates an instance of a service client based on
        ///     the endpoint information in the configuration.
        /// </summary>
        /// <typeparam name="TServiceContract">
        ///     Specifies the service contract interface to use to
        ///     create the AutoClient for communication.
        /// </typeparam>
        /// <returns>
        ///     An instance of TServiceContract suitable for performing WCF I/O operations.
        /// </returns>
        TServiceContract GetInstance<TServiceContract>();

        /// <summary>
        ///     Creates an instance of a service client based on
        ///     the endpoint information in the configuration
        /// </summary>
        /// <typeparam name="TServiceContract">
        ///     Specifies the service contract interface to use to
        ///     create the AutoClient for communication.
        /// </typeparam>
        /// <param name="endpointName">
        ///     Name of the endpoint. Use this when there can be more than one endpoint
        ///     registered for each service contract.
        /// </param>
        /// <returns>
        ///     An instance of TServiceContract suitable for performing WCF I/O operations.
        /// </returns>
        TServiceContract GetInstance<TServiceContract>(string endpointName);

        /// <summary>
        ///     Returns the ServiceClient instead of the channel within it.
        ///     Used primarily during testing for setting the timeout during a test case.
        /// </summary>
        /// <typeparam name="TServiceContract">The type of the service contract.</typeparam>
        /// <returns>
        ///     ServiceClient whose ability to manage the endpoint with more control.
        /// </returns>
        IServiceClient GetServiceClient<TServiceContract>();

        /// <summary>
        ///     Gets service client with specified endpoint name that belongs to specific service contract.
        /// </summary>
        /// <typeparam name="TServiceContract">The type of the service contract.</typeparam>
        /// <param name="endpointName">Name of the endpoint that service contrtact uses to communicate with.</param>
        /// <returns>
        ///     ServiceClient whose ability to manage the endpoint with more control.
        /// </returns>
        IServiceClient GetServiceClient<TServiceContract>(string endpointName);
    }
}
