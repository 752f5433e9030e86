using System;
using System.Collections.Generic;
using DataExplorer.Infrastructure;

namespace DataExplorer.DAL
{
	/// <summary>The names under which MainViewDataContext asks the resolution choice.</summary>
	internal partial class ResolutionTable
	{
		internal List<Resolution> GetAvailable() => GetAvailableResolutions();

		/// <summary>The finest resolution that draws the range in no more points than the width.</summary>
		internal Resolution GetResolution(DateTime from, DateTime to, double width) => SelectFinestResolution(from, to, width);

		internal Resolution GetOptimizedResolution(DateTime from, DateTime to, double minEntries, double maxEntries) => SelectResolution(from, to, minEntries, maxEntries);

		internal List<DateTime> GetDates(DateTime from, DateTime to, Resolution resolution) => GetGridLineDates(from, to, resolution);
	}
}
