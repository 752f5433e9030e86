/*
 * Exposes configured filter entries as a configuration collection that builds a FilterElement for
 * each child element and keys each one by its TypeName.
 */
using System.Configuration;

namespace QuaroLix.CustomLogFilters
{
    [ConfigurationCollection(typeof(FilterElement))]
    public class FilterKeyCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new FilterElement();
        }
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((FilterElement)element).TypeName;
        }

        public FilterElement this[int idx]
        {
            // Looks up by position, not by key; the cast holds because CreateNewElement only
            // builds FilterElement instances.
            get { return (FilterElement)base.BaseGet(idx); }
        }

    }
}
