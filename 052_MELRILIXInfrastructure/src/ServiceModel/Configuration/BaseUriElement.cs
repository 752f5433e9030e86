/*
 * Describes one base address entry in configuration: a required string name that serves as the
 * entry's key, and a required string value. A static constructor builds both ConfigurationProperty
 * objects once for the type, and the Properties override hands that shared collection to the
 * configuration system. The Name and Value accessors read and write through those same objects.
 * BaseUriElementCollection creates these elements and keys them by Name.
 */
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Configuration;

namespace MELRILIX.Infrastructure.ServiceModel.Configuration
{
    public class BaseUriElement : ConfigurationElement
    {
        private const string NAMEPROPERTY = "name";
        private const string VALUEPROPERTY = "value";
        /// <summary>
        /// Shared by every instance; it is built once in the static constructor and returned by
        /// Properties.
        /// </summary>
        private static readonly ConfigurationPropertyCollection properties;
        static private ConfigurationProperty m_name;
        static private ConfigurationProperty m_value;

        static BaseUriElement()
        {
            // IsKey makes name the identity of the entry, and the collection's GetElementKey
            // returns the same value.
            m_name = new ConfigurationProperty(NAMEPROPERTY, typeof(string), null, ConfigurationPropertyOptions.IsRequired | ConfigurationPropertyOptions.IsKey);
            m_value = new ConfigurationProperty(VALUEPROPERTY, typeof(string), null, ConfigurationPropertyOptions.IsRequired);

            properties = new ConfigurationPropertyCollection();
            properties.Add(m_name);
            properties.Add(m_value);
        }
        [ConfigurationProperty(NAMEPROPERTY, IsRequired = true, IsKey = true)]
        public string Name
        {
            get
            {
                return (string)base[m_name];
            }
            set
            {
                base[m_name] = value;
            }
        }

        [ConfigurationProperty(VALUEPROPERTY, IsRequired = true)]
        public string Value
        {
            get
            {
                return (string)base[m_value];
            }
            set
            {
                base[m_value] = value;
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
