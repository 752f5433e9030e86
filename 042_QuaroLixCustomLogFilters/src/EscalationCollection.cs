/*
 * Exposes configured escalation entries as a configuration collection that builds an
 * EscalationElement for each child element and keys each one by its ExceptionName.
 */
using System.Configuration;

namespace QuaroLix.CustomLogFilters
{
    [ConfigurationCollection(typeof(EscalationElement))]
    public class EscalationCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new EscalationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((EscalationElement)element).ExceptionName;
        }

        public EscalationElement this[int idx]
        {
            // Looks up by position, not by key; the cast holds because CreateNewElement only
            // builds EscalationElement instances.
            get { return (EscalationElement)base.BaseGet(idx); }
        }
    }
}
