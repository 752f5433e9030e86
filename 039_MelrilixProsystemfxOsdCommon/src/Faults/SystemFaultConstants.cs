/*
 * Name and namespace for the SystemFaultContract data contract, shared by its DataContract
 * attribute.
 */
namespace Melrilix.Prosystemfx.Osd.Common.Faults
{
    public static class SystemFaultConstants
    {
        public const string SystemFaultContractName      = "SystemFaultContract";
        public const string SystemFaultContractNamespace = "http://Melrilix.Prosystemfx.Osd.Common.FaultContracts/2010/06";
    }
}
