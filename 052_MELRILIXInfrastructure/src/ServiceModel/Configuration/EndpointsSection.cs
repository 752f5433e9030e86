/*
 * Defines a configuration section whose content is a default collection of endpoint entries. The
 * collection is registered with an empty name and IsDefaultCollection, so the endpoint tags sit
 * directly inside the section element. Unlike the base URI section, the collection is not marked
 * required.
 */
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Configuration;

namespace MELRILIX.Infrastructure.ServiceModel.Configuration
{
    // Define a custom section.
    // Extension.
    public class EndpointsSection : ConfigurationSection
    {

        static private ConfigurationProperty endpoint = null;
        static private ConfigurationPropertyCollection properties = null;

        // Static initializer.
        static EndpointsSection()
        {
            endpoint = new ConfigurationProperty(
                "",
                typeof(MELRILIX.Infrastructure.ServiceModel.Configuration.EndpointElementCollection),
                null,
                ConfigurationPropertyOptions.IsDefaultCollection);
            properties = new ConfigurationPropertyCollection();
            properties.Add(endpoint);
        }

        /// <summary>
        /// Entries in this collection are keyed as contract:…;name:… by EndpointElementCollection.
        /// </summary>
        public EndpointElementCollection Endpoints
        {
            get
            {
                return (EndpointElementCollection)base[endpoint];
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return properties;
            }
        }
    }
}
