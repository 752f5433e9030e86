using Melrilix.ProSystemFx.ServiceBehaviors.CookieHandlerInspector;
using MELRILIX.Infrastructure.ServiceModel.Configuration;
using System;
using System.Collections.Generic;
using System.ServiceModel.Description;

namespace MELRILIX.Infrastructure.ServiceModel.Helpers
{
    /// <summary>
    /// Provides access to the different Endpoint behaviors.
    /// </summary>
    internal static class EndpointBehaviors
    {
        /// <summary>
        /// Gets the endpoint behavior based on baseUri, channel grups and protocol of the endpoint.
        /// </summary>
        /// <param name="endpoint">The endpoint information used to create cookie manager and sso manager endpoint behavior.</param>
        /// <returns>
        /// Instance of <see cref="IEndpointBehavior" /> list appropriate for the baseUri, channel group and protocol specified.
        /// </returns>
        internal static List<IEndpointBehavior> GetEndpointBehavior(EndpointElement endpoint)
        {
            var endpointBehaviors = new List<IEndpointBehavior>();
            // Only the "calc" and "largecalc" base names get the cookie manager, matched
            // case-sensitively, and it is added ahead of the sign-on behaviour.
            if (endpoint.BaseUri == "calc" || endpoint.BaseUri == "largecalc")
            {
                endpointBehaviors.Add(new CookieManagerEndpointBehavior());               
            }
            // Every endpoint gets this behaviour, built with its AuthenticationMode. throwOnError
            // makes an unresolvable type name throw TypeLoadException rather than yield null.
            endpointBehaviors.Add((IEndpointBehavior)Activator.CreateInstance(Type.GetType("Melrilix.ProSystemFx.Security.Sso.ClientCredentials.CustomEndPointBehavior", true), endpoint.AuthenticationMode));
            return endpointBehaviors;
        }

    }
}
