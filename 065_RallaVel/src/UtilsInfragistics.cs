/*
 * Flattens a grid's nested records into a list the caller supplies, appending to it without
 * clearing it. Both methods walk the records recursively, depth first. Any record type they do not
 * test for is skipped, and its children are never visited.
 */
using System.Collections.Generic;
using Infragistics.Windows.DataPresenter;

namespace RallaVel
{
  static class UtilsInfragistics
  {
    // Recursive functions to add all data records to the DataRecords collection
    public static void IterateRecords(RecordCollectionBase records, List<DataRecord> dataRecords)
    {
      foreach (Record record in records)
      {
        if (record.RecordType == RecordType.DataRecord)
        {
          DataRecord dataRecord = (DataRecord)record;
          dataRecords.Add(dataRecord);
          // Adding a record before recursing puts each parent ahead of its children. For a group
          // holding r1 (with child c1) and then r2, the result is r1, c1, r2.
          if (dataRecord.HasChildren)
            IterateRecords(dataRecord.ChildRecords, dataRecords);
        }
        else if (record.RecordType == RecordType.GroupByField || record.RecordType == RecordType.GroupByFieldLayout)
        {
          GroupByRecord groupByRecord = (GroupByRecord)record;
          if (groupByRecord.HasChildren)
            IterateRecords(groupByRecord.ChildRecords, dataRecords);
        }
        else if (record.RecordType == RecordType.ExpandableFieldRecord)
        {
          ExpandableFieldRecord cardRecord = (ExpandableFieldRecord)record;
          if (cardRecord.HasChildren)
            IterateRecords(cardRecord.ChildRecords, dataRecords);
        }
      }
    }
    public static void IterateRecordsGroupByOnly(RecordCollectionBase records, List<DataRecord> dataRecords)
    {
      foreach (Record record in records)
      {
        if (record.RecordType == RecordType.GroupByField || record.RecordType == RecordType.GroupByFieldLayout)
        {
          GroupByRecord groupByRecord = (GroupByRecord)record;
          if (groupByRecord.HasChildren)
            IterateRecordsGroupByOnly(groupByRecord.ChildRecords, dataRecords);
        }
        else if (record.RecordType == RecordType.DataRecord)
        {
          // Data records are added here, but their child records are not walked, so the same
          // example gives only r1, r2.
          DataRecord dataRecord = (DataRecord)record;
          dataRecords.Add(dataRecord);
        }
      }
    }
  }
}
