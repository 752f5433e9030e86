/*
 * Holds a start and end date with nullable measurement values for that span.
 */
using System;
using System.Collections.Generic;

namespace DataExplorer.DAL;

public class CacheRow
{
    internal DateTime StartDate { get; private set; }

    internal DateTime EndDate { get; private set; }

    internal List<double?> Measurements { get; private set; }

    internal CacheRow(DateTime start, DateTime end, IEnumerable<double?> measurements)
    {
        StartDate = start;
        EndDate = end;
        // The List constructor copies the sequence, so later changes to the source do not reach
        // this row.
        Measurements = new(measurements);
    }
}
