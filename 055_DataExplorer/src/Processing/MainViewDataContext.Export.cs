using System;
using DataExplorer.DAL;
using Microsoft.Data.Sqlite;

namespace DataExplorer;

public partial class MainViewDataContext
{
	/// <summary>Writes the log data of the range as CSV at the chosen resolution, with the marker columns if asked.</summary>
	internal void GetData(ProgressStreamWriter writer, DateTime start, DateTime end, TimeResolutionForExport resolution, bool includeMarkers)
	{
		new LogToCsvExporter(writer.Writer, writer.Progress, writer.Token).Export(_dbManager, _midsList, start, end, resolution, Markers, includeMarkers);
	}

	/// <summary>Writes the range as a new project through the writer.</summary>
	internal void InternalExportData(DalSqliteWrite writer, DateTime start, DateTime end, long msShift)
	{
		writer.Write(_dbManager.FileName, start, end, msShift);
	}
}
