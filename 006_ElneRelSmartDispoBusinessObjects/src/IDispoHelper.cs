/*
 * Services the planning code needs from its host: write caches for timestamp lists, snapping and
 * cleaning of times, pickup defaults, span types by index, and a minimum length.
 */
using System;
using System.Linq;

namespace ElneRel.SmartDispo.BusinessObjects
{
	public interface IDispoHelper
	{
		ITimestampWriteCache CreateWriteCache(TimeLineStampList parent);
		bool DispoEnabled { get; }
		bool ServerLocked { get; }
		DateTime CleanTime(DateTime dt);
		bool DeleteAssetTimestamp(AssetTimestamp stamp);
		DateTime Snapped(DateTime from, int startEndOrAnything);
		long? DefaultPickupLocationID { get; }
		bool ImmediatePickup { get; }
		int PickupAfter { get; }
		SpanType GetSpanType(int index);
		int SpanTypeCount { get; }
		int MinLength();
	}
}
