/*
 * Names three repair states: not started, in progress and completed.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public enum RepairStatus
    {
        NotStarted,
        InProgress,
        Completed
    }
}
