using System.Configuration;

namespace QuaroLix.CustomLogFilters
{
    /// <summary>
    /// A configured filter entry, keyed by its type name.
    /// </summary>
    public class FilterElement : ConfigurationElement
    {
        [ConfigurationProperty("typeName", IsKey = true, IsRequired = true)]
        public string TypeName
        {
            get { return (string)this["typeName"]; }
        }
    }
}
