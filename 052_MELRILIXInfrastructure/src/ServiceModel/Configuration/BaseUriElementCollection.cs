/*
 * Holds the base URI entries of a section as a basic map. Each child is written directly as a
 * baseUri tag, created as a BaseUriElement and keyed by its Name string. Callers read entries by
 * position or by that name.
 */
using System;
using System.Configuration;


namespace MELRILIX.Infrastructure.ServiceModel.Configuration
{
    [ConfigurationCollection(typeof(BaseUriElement), CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class BaseUriElementCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override String ElementName
        {
            get { return "baseUri"; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            // The collection declares no attributes of its own, so an empty set is returned.
            get { return new ConfigurationPropertyCollection(); }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new BaseUriElement();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            return ((BaseUriElement)element).Name;
        }

        public BaseUriElement this[int index]
        {
            get
            {
                return (BaseUriElement)BaseGet(index);
            }
        }

        /// <summary>
        /// Looks up by the Name key; `new` hides the base class's string indexer, which addresses
        /// attributes rather than child entries.
        /// </summary>
        public new BaseUriElement this[string name]
        {
            get
            {
                return (BaseUriElement)BaseGet(name);
            }
        }
    }
}
