/*
 * Describes client endpoints in configuration. Each endpoint tag carries a base URI, relative URI,
 * binding, contract and authentication mode as required strings, plus an optional name, encoding
 * and transfer mode enums, a compression flag and a time span. EndpointElement's static
 * constructor builds one ConfigurationProperty per attribute, and its Properties override returns
 * them, so every accessor reads through those static objects. EndpointElementCollection creates an
 * element for each endpoint tag and keys it by a string that combines contract and name. One
 * contract can therefore appear several times as long as each entry's name differs.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Configuration;

namespace MELRILIX.Infrastructure.ServiceModel.Configuration
{
    public class EndpointElement : ConfigurationElement
    {
        private const string NAMEPROPERTY = "name";
        private const string BASEURIPROPERTY = "baseUri";
        private const string BINDING = "binding";
        private const string RELATIVEURI = "relativeUri";
        private const string CONTRACT = "contract";
        private const string ENCODING = "encoding";
        private const string TRANSFERMODE = "transferMode";
        private const string ENABLECOMPRESSION = "enableCompression";
        private const string TIMESPAN = "timeSpan";
        private const string AUTHENTICATIONMODE = "authenticationMode";

        [ConfigurationProperty(AUTHENTICATIONMODE, IsRequired = true)]
        public String AuthenticationMode
        {
            get
            {
                return (string)base[authenticationMode];
            }
        }

        // Create a "timeSpan" ConfigurationProperty.
        [ConfigurationProperty(TIMESPAN, DefaultValue = "00:01:00")]
        [TimeSpanValidator(MinValueString = "00:01:00",
          MaxValueString = "24:00:00")]
        public TimeSpan TimeSpan
        {
            get
            {
                return (TimeSpan)base[timespan];
            }
        }

        [ConfigurationProperty(ENABLECOMPRESSION, DefaultValue = false)]
        public Boolean EnableCompression
        {
            get
            {
                return (Boolean)base[enableCompression];
            }
        }

        [ConfigurationProperty(TRANSFERMODE, DefaultValue = MELRILIX.Infrastructure.ServiceModel.Configuration.TransferMode.Buffered, IsRequired = true)]
        public TransferMode TransferMode
        {
            get
            {
                return (TransferMode)base[transferMode];
            }
        }

        [ConfigurationProperty(ENCODING, DefaultValue = MELRILIX.Infrastructure.ServiceModel.Configuration.Encoding.Text, IsRequired = true)]
        public Encoding Encoding
        {
            get
            {
                return (Encoding)base[encoding];
            }
        }

        [ConfigurationProperty(CONTRACT, Options = ConfigurationPropertyOptions.IsRequired | ConfigurationPropertyOptions.IsKey)]
        [StringValidator(MinLength = 1)]
        public String Contract
        {
            get
            {
                return (String)base[contract];
            }
        }

        [ConfigurationProperty(RELATIVEURI, IsRequired = true)]
        [StringValidator(MinLength = 1)]
        public String RelativeUri
        {
            get
            {
                return (String)base[relativeUri];
            }
        }

        [StringValidator(MinLength = 1)]
        [ConfigurationProperty(BINDING, IsRequired = true)]
        public String Binding
        {
            get
            {
                return (String)base[binding];
            }
        }

        [ConfigurationProperty(BASEURIPROPERTY, IsRequired = true)]
        public String BaseUri
        {
            get
            {
                return (String)base[baseUri];
            }

        }

        [ConfigurationProperty(NAMEPROPERTY, DefaultValue = "")]
        public String Name
        {
            get
            {
                return (String)base[name];
            }
        }

        private static readonly ConfigurationPropertyCollection properties;
        private static readonly ConfigurationProperty name;
        private static readonly ConfigurationProperty baseUri;
        private static readonly ConfigurationProperty binding;
        private static readonly ConfigurationProperty encoding;
        private static readonly ConfigurationProperty transferMode;
        private static readonly ConfigurationProperty enableCompression;
        private static readonly ConfigurationProperty relativeUri;
        private static readonly ConfigurationProperty contract;
        private static readonly ConfigurationProperty timespan;
        private static readonly ConfigurationProperty authenticationMode;

        static EndpointElement()
        {
            // Name has no options, so it is optional; GetElementKey still copes when it is absent
            // because a missing name simply formats as empty in the key.
            name = new ConfigurationProperty(NAMEPROPERTY,
            typeof(string), null);

            baseUri = new ConfigurationProperty(BASEURIPROPERTY,
               typeof(string), null,
                ConfigurationPropertyOptions.IsRequired);

            binding = new ConfigurationProperty(BINDING,
           typeof(string), null,
            ConfigurationPropertyOptions.IsRequired);

            relativeUri = new ConfigurationProperty(RELATIVEURI,
            typeof(string), null,
            ConfigurationPropertyOptions.IsRequired);

            // Contract is only marked required here; the collection, not this property, makes it
            // part of the entry's key.
            contract = new ConfigurationProperty(CONTRACT,
            typeof(string), null,
            ConfigurationPropertyOptions.IsRequired);

            // Enum values are read from their names, for example encoding="Mtom"; Text is used
            // when the attribute is absent.
            encoding = new ConfigurationProperty(ENCODING,
            typeof(MELRILIX.Infrastructure.ServiceModel.Configuration.Encoding), MELRILIX.Infrastructure.ServiceModel.Configuration.Encoding.Text,
            ConfigurationPropertyOptions.IsRequired);

            transferMode = new ConfigurationProperty(TRANSFERMODE,
            typeof(MELRILIX.Infrastructure.ServiceModel.Configuration.TransferMode), MELRILIX.Infrastructure.ServiceModel.Configuration.TransferMode.Buffered,
            ConfigurationPropertyOptions.IsRequired);

            // Optional flag, false when absent.
            enableCompression = new ConfigurationProperty(ENABLECOMPRESSION,
            typeof(Boolean), false);

            // Defaults to one minute and is validated to lie between one minute and 24 hours
            // inclusive, so 00:00:30 or 25:00:00 is rejected when the section is read; the null
            // argument is the type converter, leaving the standard TimeSpan conversion.
            timespan = new ConfigurationProperty(
                TIMESPAN,
                typeof(System.TimeSpan),
                TimeSpan.FromMinutes(1), null,
                new TimeSpanValidator(TimeSpan.FromMinutes(1),
                TimeSpan.FromHours(24)),
                ConfigurationPropertyOptions.None);

            authenticationMode = new ConfigurationProperty(AUTHENTICATIONMODE,
            typeof(String), null,
            ConfigurationPropertyOptions.IsRequired);

            properties = new ConfigurationPropertyCollection();
            properties.Add(name);
            properties.Add(baseUri);
            properties.Add(binding);
            properties.Add(relativeUri);
            properties.Add(contract);
            properties.Add(encoding);
            properties.Add(transferMode);
            properties.Add(enableCompression);
            properties.Add(timespan);
            properties.Add(authenticationMode);
        }

        /// <summary>
        /// Returns the shared static set, so parsing, validation and defaults come from the objects
        /// built above.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return properties;
            }
        }
    }

    /// <summary>
    /// Basic map of endpoint entries: children appear directly as endpoint tags, and each becomes
    /// an EndpointElement keyed by GetElementKey.
    /// </summary>
    [ConfigurationCollection(typeof(EndpointElement), CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class EndpointElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new EndpointElement();
        }

        /// <summary>
        /// Builds the key "contract:{Contract};name:{Name}" with invariant formatting. For contract
        /// IOrderService and no name the key is "contract:IOrderService;name:". A second entry for
        /// the same contract named Backup gets "contract:IOrderService;name:Backup".
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            EndpointElement endPointElement = element as EndpointElement;

            // Rejects an element of another type, or one whose name and contract are both null or
            // empty; an element with only one of the two still passes.
            if (endPointElement == null || (string.IsNullOrEmpty(endPointElement.Name) && string.IsNullOrEmpty(endPointElement.Contract)))
            {
                throw new ArgumentNullException("endpoint element contract and name cannot be empty or null, please check the clientservicemodel section in the config");
            }

            //Key is case sensitive , name is an optional attribute so defaulted to string emptys
            return string.Format(CultureInfo.InvariantCulture, "contract:{0};name:{1}", endPointElement.Contract, endPointElement.Name);
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override String ElementName
        {
            get { return "endpoint"; }
        }

        public EndpointElement this[int index]
        {
            get { return (EndpointElement)BaseGet(index); }
        }

        /// <summary>
        /// Takes the full composite key built by GetElementKey, not just the contract or name; an
        /// unknown key yields null.
        /// </summary>
        public new EndpointElement this[string key]
        {
            get { return (EndpointElement)BaseGet(key); }
        }
    }
}
