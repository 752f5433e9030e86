/*
 * Pairs an Audit value with a single-marker flag. The parameterless constructor uses Audit.None
 * and false.
 */
namespace DataExplorer.DAL;

public class CalculatedStatsRow
{
    public Audit AuditInterval { get; private set; }

    public bool SingleMarker { get; private set; }

    public CalculatedStatsRow(Audit audit, bool singleMarker)
    {
        AuditInterval = audit;
        SingleMarker = singleMarker;
    }

    public CalculatedStatsRow()
    {
        AuditInterval = Audit.None;
        SingleMarker = false;
    }
}
