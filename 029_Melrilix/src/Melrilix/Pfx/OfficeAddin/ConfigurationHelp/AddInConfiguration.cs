/*
 * Pairs one configurator with the tree key it was built for; a null ApplicationType marks the
 * general credentials entry.
 */
using Melrilix.Pfx.OfficeAddin.Types;
using Melrilix.Pfx.OfficeAddin.ConfigurationHelp;

namespace Melrilix.Pfx.OfficeAddin.ConfigurationHelp
{
    public class AddInConfiguration
    {
        public AppType? ApplicationType { get; set; }
        public IAddInConfigurator Configuration { get; set; }
        public string Key { get; set; }
    }
}
