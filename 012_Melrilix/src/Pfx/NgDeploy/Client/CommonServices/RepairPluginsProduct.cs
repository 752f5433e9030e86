/*
 * Pairs a product name with its repair status, as a plain settable data holder.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public class RepairPluginsProduct
    {
        public string ProductName { get; set; }

        public RepairStatus RepairStatus { get; set; }
    }
}
