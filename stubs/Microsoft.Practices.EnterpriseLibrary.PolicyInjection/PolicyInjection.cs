// Stand-in for Enterprise Library Policy Injection (Microsoft.Practices.EnterpriseLibrary.PolicyInjection), which no
// served package provides. No call-handler policies are woven in: the object is constructed as it is.
using System;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.PolicyInjection
{
    public static class PolicyInjection
    {
        /// <summary>Creates an instance of T with the constructor that matches args.</summary>
        public static T Create<T>(IConfigurationSource configurationSource, params object[] args)
        {
            if (configurationSource == null)
                throw new ArgumentNullException("configurationSource");
            return (T)Activator.CreateInstance(typeof(T), args);
        }
    }
}
