/*
 * Configuration element type that PfxFileConfigurationSource names in its ConfigurationElementType
 * attribute.
 */
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace MELRILIX.Infrastructure
{
    public class PfxFileConfigurationSourceElement : FileConfigurationSourceElement
    {
        public PfxFileConfigurationSourceElement()
        {
        }
    }
}
