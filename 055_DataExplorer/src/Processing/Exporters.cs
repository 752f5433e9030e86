using System;
using System.Collections.Generic;
using DataExplorer.DAL;

namespace DataExplorer
{
	/// <summary>Writes a report of a project's range; MainViewDataContext.BuildReport hands it the data.</summary>
	public abstract class ReportGenerator
	{
		internal abstract void Generate(MainViewDataContext context, DbManager db, DateTime start, DateTime end, double width);
	}

	/// <summary>Writes a project's range at a resolution; MainViewDataContext.Export hands it the data.</summary>
	public abstract class DataExporter
	{
		internal abstract void Export(DbManager db, MidsList mids, DateTime start, DateTime end, TimeResolutionForExport resolution, IList<MarkerRow> markers, bool includeMarkers);
	}
}
