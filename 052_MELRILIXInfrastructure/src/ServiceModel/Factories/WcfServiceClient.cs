using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using MELRILIX.Infrastructure.ServiceModel.Helpers;
using MELRILIX.Infrastructure.ServiceModel.Interfaces;

namespace MELRILIX.Infrastructure.ServiceModel.Factories
{
    /// <summary>
    ///     A service client for one service contract and endpoint of the clientservicemodel configuration: the
    ///     channel factory is built once from the endpoint's address, binding and behaviors, and every read of
    ///     <see cref="Channel" /> opens a new channel, which the caller closes after use.
    /// </summary>
    internal sealed class WcfServiceClient<TServiceContract> : IServiceClient
    {
        private readonly string endpointName;
        private ChannelFactory<TServiceContract> channelFactory;

        public WcfServiceClient(string endpointName)
        {
            this.endpointName = endpointName;
            channelFactory = CreateChannelFactory();
        }

        private ChannelFactory<TServiceContract> CreateChannelFactory()
        {
            var endpoint = EnvironmentManager.GetEndpointInfo(typeof(TServiceContract).Name, endpointName ?? string.Empty);
            if (endpoint == null)
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "No clientservicemodel endpoint is configured for contract {0} and name '{1}'.", typeof(TServiceContract).Name, endpointName));

            var factory = new ChannelFactory<TServiceContract>(EnvironmentManager.GetBinding(endpoint), EnvironmentManager.GetEndpointAddress(endpoint));
            foreach (var behavior in EnvironmentManager.GetEndpointBehaviors(endpoint))
                factory.Endpoint.Behaviors.Add(behavior);
            return factory;
        }

        public IChannel Channel
        {
            get
            {
                try { return (IChannel)channelFactory.CreateChannel(); }
                catch (ObjectDisposedException)
                {
                    // Under Mono, aborting a channel aborts the factory's transport with it: the
                    // factory is built again from the configuration.
                    channelFactory = CreateChannelFactory();
                    return (IChannel)channelFactory.CreateChannel();
                }
            }
        }

        public void Dispose()
        {
            try { channelFactory.Close(); }
            catch (Exception) { channelFactory.Abort(); }
        }
    }
}
