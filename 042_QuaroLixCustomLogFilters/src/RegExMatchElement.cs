using System.Configuration;

namespace QuaroLix.CustomLogFilters
{
    /// <summary>
    /// A configured regular-expression match entry, keyed by its match name.
    /// </summary>
    public class RegExMatchElement : ConfigurationElement
    {
        [ConfigurationProperty("matchName", IsKey = true, IsRequired = true)]
        public string MatchName
        {
            get { return (string)this["matchName"]; }
        }
    }
}
