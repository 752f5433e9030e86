using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using MELRILIX.Infrastructure.ServiceModel.Configuration;

namespace MELRILIX.Infrastructure.ServiceModel.Helpers
{
    /// <summary>
    ///     Provides access to the service endpoint configuration and information.
    /// </summary>
    internal class MelrilixEnvironment
    {
        /// <summary>
        ///     A reference to the base url for the common services.
        /// </summary>
        private readonly string commonBaseUri;
        /// <summary>
        ///     A reference to the base url for the calc services.
        /// </summary>
        private readonly string calcBaseUri;
        private readonly string returnstorageBaseUri;
        /// <summary>
        ///     A reference to the base url for the download network services.
        /// </summary>
        private readonly string downloadBaseUri;
        /// <summary>
        ///     A reference to the base url for the portal network services.
        /// </summary>
        private readonly string portalBaseUri;
        /// <summary>
        /// A reference to the base url for the localhost network services
        /// </summary>
        private readonly string localBaseUri;
        /// <summary>
        ///     A reference to the endpoint configurations and values.
        /// </summary>
        private readonly EndpointElementCollection endpoints;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MelrilixEnvironment" /> class.
        /// </summary>
        /// <param name="environmentName">Name of the environment.</param>
        public MelrilixEnvironment(string environmentName)
        {
            // If either section is missing, its fields stay null; nothing throws here.
            var baseUrisSection = ConfigurationManager.GetSection("clientservicemodel/baseUris") as BaseUrisSection;

            if (baseUrisSection != null)
            {
                var uris = baseUrisSection.BaseUris;
                // Each configured value is a format template with {0} replaced by the environment
                // name, e.g. "{0}-common" with "dev" gives "dev-common". A null name formats as
                // empty.
                commonBaseUri = string.Format(uris["common"].Value, environmentName);
                calcBaseUri = string.Format(uris["calc"].Value, environmentName);
                returnstorageBaseUri = string.Format(uris["returnstorage"].Value, environmentName);
                downloadBaseUri = string.Format(uris["download"].Value, environmentName);
                portalBaseUri = string.Format(uris["portal"].Value, environmentName);
                localBaseUri = string.Format(uris["localhost"].Value, environmentName);
            }

            var endpointsSection = ConfigurationManager.GetSection("clientservicemodel/endpoints") as EndpointsSection;

            if (endpointsSection != null) endpoints = endpointsSection.Endpoints;
        }

        /// <summary>
        ///     Gets the endpoint address where the service contract is found.
        /// </summary>
        /// <param name="endpoint">The endpoint describing the address and url of the service contract.</param>
        /// <returns>
        ///     An instance of <see cref="EndpointAddress" /> appropriate for the protocol and endpoint
        ///     specified.
        /// </returns>
        internal EndpointAddress GetEndpointAddress(EndpointElement endpoint)
        {
            // Base and relative parts are joined by plain concatenation with no separator added. A
            // base name that is not recognised contributes an empty string, leaving the relative
            // URI alone.
            return new EndpointAddress(GetServiceUri(endpoint.BaseUri, endpoint.RelativeUri));
        }

        /// <summary>
        ///     Gets the type of binding and configuration values to use when sending service requests.
        /// </summary>
        /// <param name="endpoint">The endpoint information used to create a binding.</param>
        /// <returns>
        ///     An instance of <see cref="Binding" /> appropriate for the protocol and endpoint
        ///     specified.
        /// </returns>
        internal Binding GetBinding(EndpointElement endpoint)
        {
            // The scheme comes from the resolved base URI, so the environment template decides
            // between HTTP and HTTPS, not the endpoint name.
            return Bindings.GetBinding(endpoint, GetUriSchema(endpoint.BaseUri));
        }

        /// <summary>
        /// Gets the endpoint behavior.
        /// </summary>
        /// <param name="endpoint">The endpoint.</param>
        /// <returns>The endpoint behaviors for the endpoint.</returns>
        internal List<IEndpointBehavior> GetEndpointBehavior(EndpointElement endpoint)
        {
            return EndpointBehaviors.GetEndpointBehavior(endpoint);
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
        internal EndpointElement GetEndpointInfo(string serviceContractName, string endpointName)
        {
            // Endpoints are keyed as "contract:IFoo;name:" for the default empty name, or
            // "contract:IFoo;name:secondary" otherwise. The invariant culture keeps the key the
            // same on every machine.
            var endpoint = string.Format(CultureInfo.InvariantCulture, "contract:{0};name:{1}",
                                         serviceContractName, endpointName);
            return endpoints[endpoint];
        }

        /// <summary>
        ///     Gets the service URI for the endpoint configuration and base URI.
        /// </summary>
        /// <param name="baseUri">The base URI to use when creating an instance of <see cref="Uri" />.</param>
        /// <param name="relativeUri">The relative URI to use when creating an instance of <see cref="Uri" />.</param>
        /// <returns>The full service URI.</returns>
        private string GetServiceUri(string baseUri, string relativeUri)
        {
            return GetBaseUri(baseUri) + relativeUri;
        }

        /// <summary>
        ///     Gets the URI schema or protocol for the endpoint.
        /// </summary>
        /// <param name="baseUri">The base URI to use when creating an instance of <see cref="Uri" />.</param>
        /// <returns>An instance of <see cref="Uri" /> that can be used for communication.</returns>
        /// <remarks>
        ///     The base URI is used to find the actual base part of the URI. It can
        ///     be a formatted string to handle different environments where the URI's
        ///     are different.
        /// </remarks>
        private string GetUriSchema(string baseUri)
        {
            string uri = GetBaseUri(baseUri);
            return uri.Split(new[] { ':' }).ElementAt(0);
        }

        /// <summary>
        /// Gets the base URI.
        /// </summary>
        /// <param name="baseUri">Name of the base URi.</param>
        /// <returns>The base URI for the specified name.</returns>
        private string GetBaseUri(string baseUri)
        {
            // Names are matched case-sensitively; every other name yields an empty string.
            switch (baseUri)
            {
                case "common": return commonBaseUri;
                case "calc": return calcBaseUri;
                case "returnstorage": return returnstorageBaseUri;
                case "download": return downloadBaseUri;
                case "portal": return portalBaseUri;
                case "localhost": return localBaseUri;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// True only when the page downloads, splits into at least three ';' fields, and the first
        /// field equals MaintenanceMessage, ignoring case and surrounding spaces. Every exception,
        /// including a network error, ends in false.
        /// </summary>
        public static bool CheckMaintenanceWebPage()
        {
            try
            {
                // AppSettings returns null for a missing key, so calling ToString throws; the
                // catch below turns that into false.
                var maintenanceMessage = System.Configuration.ConfigurationManager.AppSettings["MaintenanceMessage"].ToString(CultureInfo.InvariantCulture);

                var url = System.Configuration.ConfigurationManager.AppSettings["WebPageUrl"].ToString(CultureInfo.InvariantCulture);

                if (string.IsNullOrEmpty(maintenanceMessage))
                    throw new InvalidOperationException("Invalid Configuration Settings : No MaintenanceMessage Found");

                if (string.IsNullOrEmpty(url))
                    throw new InvalidOperationException("Invalid Configuration Settings : No WebPageUrl Found");

                var webPageText = string.Empty;
            
                using (WebClient wc = new WebClient())
                {
                    webPageText = wc.DownloadString(url);
                }

                if (!string.IsNullOrEmpty(webPageText))
                {
                    var ar = webPageText.Split(';');

                    // A page with fewer than three fields, e.g. "MAINTENANCE;x", gives false even
                    // when the first field matches.
                    if (ar.Length >= 3)
                    {
                        if (ar[0].Trim().ToUpper(CultureInfo.InvariantCulture).Equals(maintenanceMessage.Trim().ToUpper(CultureInfo.InvariantCulture)))
                            return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
