using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection;

namespace Melrilix.ProSystemFx.Common
{
    /// <summary>
    /// <see cref="BusinessProcessFactory"/> is used to create a Business Process Class.
    /// </summary>
    public static class BusinessProcessFactory
    {
        /// <summary>
        /// Create a Business Process Class instance with dependencies resolved based on configuration.
        /// </summary>
        /// <typeparam name="T">A sub-class of <see cref="BusinessProcess"/> to be created.</typeparam>
        /// <param name="args">Arguments passed into its constructor.</param>
        /// <returns>An instance of a Business Process Class type specified by <c>T</c>.</returns>
        public static T Create<T>(params object[] args)
        {
            // A fresh configuration source is built on every call, and the returned object may be
            // a policy-injection proxy rather than the plain type, so callers should not rely on
            // its exact runtime type. With no args, the parameterless constructor is used.
            return PolicyInjection.Create<T>(ConfigurationSourceFactory.Create(), args);
        }
    }
}
