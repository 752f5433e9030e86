/*
 * Contract name and namespace for ValidationFault; the namespace string matches the one in
 * SystemFaultConstants.
 */
namespace Melrilix.Prosystemfx.Osd.Common.Faults
{
    public static class ValidationConstants
    {
        public const string ValidationFaultContractName      = "ValidationFault";
        public const string ValidationFaultContractNamespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06";
    }
}
