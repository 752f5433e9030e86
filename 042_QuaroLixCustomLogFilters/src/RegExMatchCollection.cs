/*
 * Exposes configured regular-expression match entries as a configuration collection that builds a
 * RegExMatchElement for each child element and keys each one by MatchName.
 */
using System.Configuration;

namespace QuaroLix.CustomLogFilters
{
    [ConfigurationCollection(typeof(RegExMatchElement))]
    public class RegExMatchCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new RegExMatchElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The base collection tells entries apart by this value, so MatchName serves as each
            // entry's identity.
            return ((RegExMatchElement)element).MatchName;
        }

        public RegExMatchElement this[int idx]
        {
            get { return (RegExMatchElement)base.BaseGet(idx); }
        }
    }
}
