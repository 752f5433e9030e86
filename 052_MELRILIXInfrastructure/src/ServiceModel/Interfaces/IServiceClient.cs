using System;
using System.ServiceModel.Channels;

namespace MELRILIX.Infrastructure.ServiceModel.Interfaces
{
    /// <summary>
    ///     Describes the behavior and properties of a service client.
    /// </summary>
    public interface IServiceClient : IDisposable
    {
        /// <summary>
        ///     Gets an instance of the channel for the service contract (including all channel features defined by the service contract).
        /// </summary>
        IChannel Channel { get; }
    }
}
