/*
 * A configuration collection of addin elements keyed by their Key attribute. AddinConfig uses one
 * per Office application. CreateNewElement and GetElementKey let the configuration system build
 * items while reading the file and index them. Items can then be looked up by position or by key.
 */
namespace Melrilix.Pfx.OfficeAddin.Core.Library.Config
{
    using System.Configuration;

    /// <summary>
    /// A strongly typed collection of AddinItem objects.
    /// <remarks>Should be the type for the add-ins, word, excel, etc.</remarks>
    /// </summary>
    [ConfigurationCollection(typeof(AddinItem))]
    public class AddinItemCollection : ConfigurationElementCollection
    {
        public AddinItem this[int index]
        {
            get
            {
                return (AddinItem)BaseGet(index);
            }

            set
            {
                // Replaces the item at a position by removing the old one and inserting the new
                // one at the same index.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }

                BaseAdd(index, value);
            }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                // BasicMap means the items appear directly as child elements, with no add, remove
                // or clear tags.
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override string ElementName
        {
            get
            {
                // This tag name is what the configuration reader matches for each item under
                // BasicMap.
                return "addin";
            }
        }

        public AddinItem this[string name]
        {
            get
            {
                // Returns null when no item has this key.
                return (AddinItem)BaseGet(name);
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new AddinItem();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return (element as AddinItem).Key;
        }
    }
}
