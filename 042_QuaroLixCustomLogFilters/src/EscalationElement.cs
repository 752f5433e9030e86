using System.Configuration;

namespace QuaroLix.CustomLogFilters
{
    /// <summary>
    /// A configured escalation entry, keyed by its exception name.
    /// </summary>
    public class EscalationElement : ConfigurationElement
    {
        [ConfigurationProperty("exceptionName", IsKey = true, IsRequired = true)]
        public string ExceptionName
        {
            get { return (string)this["exceptionName"]; }
        }
    }
}
