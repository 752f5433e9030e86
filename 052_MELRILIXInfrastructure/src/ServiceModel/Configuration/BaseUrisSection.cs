/*
 * Defines a configuration section whose only content is a required default collection of base URI
 * entries. The property is registered with an empty name and IsDefaultCollection, so the baseUri
 * tags sit directly inside the section element with no wrapper tag. BaseUris returns that
 * collection.
 */
using System.Configuration;
using System.ServiceModel.Configuration;

namespace MELRILIX.Infrastructure.ServiceModel.Configuration
{
    // Define a custom section.
    // Extension.
    public class BaseUrisSection : ConfigurationSection
    {

        static private ConfigurationProperty baseUris = null;
        /// <summary>
        /// Built once in the static constructor and returned by Properties; holds the single
        /// collection property.
        /// </summary>
        static private ConfigurationPropertyCollection properties = null;

        // Static initializer.
        static BaseUrisSection()
        {
            baseUris = new ConfigurationProperty(
                "",
                typeof(MELRILIX.Infrastructure.ServiceModel.Configuration.BaseUriElementCollection),
                null,
                ConfigurationPropertyOptions.IsDefaultCollection | ConfigurationPropertyOptions.IsRequired);
            properties = new ConfigurationPropertyCollection();
            properties.Add(baseUris);
        }

        public BaseUriElementCollection BaseUris
        {
            get
            {
                return (BaseUriElementCollection)base[baseUris];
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
