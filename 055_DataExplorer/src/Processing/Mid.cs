/*
 * Wraps ProcessedData so callers can pass doubles and millisecond spans, which it converts to the
 * floats and seconds that ProcessedData accumulates per mid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataExplorer.DAL;

namespace DataExplorer.Analysis
{
	/// <summary>Levels of the given mids accumulated over periods given in milliseconds.</summary>
	public class Mid
	{
		private readonly ProcessedData _data;

		public Mid(List<MidRow> mids)
		{
			_data = new ProcessedData(mids);
		}

		public void MidUpdate(List<double?> values, decimal milliseconds)
		{
			// Each value is weighted by its span in seconds, so 250 ms adds 0.25 s; a span of zero
			// or less is dropped without adding anything.
			_data.AddProcessed(values.Select(v => (float?)v).ToList(), (double)milliseconds / 1000);
		}

		public List<double?> MidResult()
		{
			return _data.GetValues().Select(v => (double?)v).ToList();
		}

		public TimeSpan MidAccumulatedDuration()
		{
			return _data.GetDuration();
		}
	}
}
