/*
 * Supplies an IDispoHelper that does almost nothing. DispoEnabled is false, Snapped returns its
 * input, deletions report success, there are no span types, and writes go to a cache that keeps
 * nothing. Only ServerLocked reads state, from the shared DataModel.
 */
using System;
using System.Linq;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic {
  public class DispoHelperDefault : IDispoHelper {
    public ITimestampWriteCache CreateWriteCache(TimeLineStampList parent) {
      return new EmptyTimestampWriteCache();
    }

    public bool DispoEnabled => false;

    public bool ServerLocked => DataModel.Instance.ServerLocked;

    public DateTime CleanTime(DateTime dt) {
      if (dt.Kind == DateTimeKind.Utc)
        dt = dt.ToLocalTime();
      // Converts UTC to local time, then rounds to the nearest second with halves going up:
      // 10:15:30.500 becomes 10:15:31 and 10:15:30.499 becomes 10:15:30. Unspecified kinds are
      // relabelled Local without any conversion.
      return DateTime.SpecifyKind(new DateTime(dt.Year,dt.Month,dt.Day,dt.Hour,dt.Minute,dt.Second).AddSeconds(dt.Millisecond >= 500 ? 1 : 0), DateTimeKind.Local);
    }

    public bool DeleteAssetTimestamp(AssetTimestamp stamp) {
      return true;
    }

    public DateTime Snapped(DateTime from, int startEndOrAnything) {
      return from;
    }

    public long? DefaultPickupLocationID => null;

    public bool ImmediatePickup => false;

    public int PickupAfter => 0;

    public SpanType GetSpanType(int index) {
      return null;
    }

    public int SpanTypeCount => 0;

    public int MinLength() {
      return 60;
    }
  }
}
