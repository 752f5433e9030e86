using System;
using System.ServiceModel;
using System.Security.Principal;

namespace MELRILIX.Infrastructure.Services
{
    /// <summary> 
    /// The base class for services
    /// </summary> 
    public abstract class PfxServiceBase : IPfxServiceHealth
    {
        /// <summary> 
        /// Gets information about using service currently in progress
        /// </summary> 
        /// <returns>The service health</returns> 
        public virtual ServiceHealth GetServiceHealth()
        {
            // Ticks of the local clock differ between calls made at different instants. Derived
            // services may override this to report unhealthy.
            return new ServiceHealth() { IsHealthy = true, UniqueValue = DateTime.Now.Ticks };
        }
    }

}
