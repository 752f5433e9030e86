using Microsoft.Extensions.DependencyInjection;
using ELDETEC.OpenTelemetry.Shared.Providers;

namespace ELDETEC.OpenTelemetry.Shared.Util
{
    /// <summary>
    /// A class to initialize dependency injection dependent service
    /// </summary>
    public abstract class BaseAppBuilder
    {
        /// <summary>
        /// Static, so every builder instance and subclass registers into one shared collection;
        /// calling InitiateProvider twice adds the same registrations again.
        /// </summary>
        protected internal static readonly ServiceCollection services = new();

        /// <summary>
        /// Create an instance of service provider
        /// </summary>
        /// <returns>ServiceProvider</returns>
        protected virtual ServiceProvider InitiateProvider()
        {
            RegisterServices(services);
            return services.BuildServiceProvider();
        }

        /// <summary>
        /// Options and activity source are singletons, so every consumer of one provider shares the
        /// same instance.
        /// </summary>
        protected virtual void RegisterServices(ServiceCollection services)
        {
            services.AddSingleton<WKInstrumentationOptions>();
            services.AddSingleton<WKInstrumentationActivitySource>();
        }
    }

}
