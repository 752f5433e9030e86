using System.Collections.Generic;
using DataExplorer.DAL;
using Infragistics.Windows.DataPresenter;

namespace DataExplorer;

// MainView's versions call these members of the data context under other names; each one does what the
// member named in its body does.
public partial class MainViewDataContext
{
	/// <summary>The marker types by ID, with the built-in ones (0, 1000, 1003).</summary>
	internal Dictionary<int, MarkerTypeRow> CreateAuditMarkerType() => MarkerTypesById;

	internal void CommitMarkerTypes(IList<MarkerTypeRow> markerTypes) => SaveMarkerTypes(markerTypes);

	internal void CopyMarkerTypes(IList<MarkerTypeRow> markerTypes) => SaveMarkerTypes(markerTypes);

	internal void CopyMarkers(IList<MarkerRow> markers) => ImportMarkers(markers);

	internal void UpdateEditingMarker() => CalculateEditMarkerValues();

	internal void UpdateEditMarker() => CalculateEditMarkerValues();

	internal void SelectRange() => CalculateEditMarkerValues();

	internal void CommitActiveMarkers() => CalculateEditMarkerValues();

	internal void UpdateNewMarker() => CalculateNewMarkerValues();

	internal void NewMarkerCreateProperDateTimes() => CalculateNewMarkerValues();

	internal bool IsMarkerModeEnabled() => ShowUnmarked();

	internal bool HasUnmarkedData() => ShowUnmarked();

	internal void RetrieveAndDisplayMids() => RefreshAfterMidsChange();

	internal void UpdateRtaRange() => UpdateYRange();

	internal void UpdateRtaOptions() => UpdateRtaResolution();

	internal void UpdateUserSettings() => SaveShowLegend();

	internal void UpdateSettingsEditing() => SaveShowLegend();

	internal void EnsureSavedInDatabase() => SaveGainLog();

	internal void InvalidateMarkerSummaryResult() => SaveResultDateTimeFormat();

	internal void ToggleSpectralView() => SaveSpectralLayout();

	internal void SaveSettings() => SaveSpectralLayout();

	internal void SaveOptionsOnExit() => SaveSpectralLayout();

	/// <summary>Whether the meter's wake and sleep intervals are shown with the markers, kept in the project's header.</summary>
	public bool ShowWakeSleepIntervals
	{
		get => _dbManager.Header.ShowWakeSleepIntervals;
		set
		{
			_dbManager.Header.ShowWakeSleepIntervals = value;
			OnPropertyChanged("ShowWakeSleepIntervals");
		}
	}

	internal void UpdateShowWakeSleepIntervals() => _dbManager.UpdateShowWakeSleepIntervals(ShowWakeSleepIntervals);

	/// <summary>Writes the results grid to the workbook <paramref name="fileName"/> (Miscellaneous/ExportToExcel).</summary>
	internal void ExportResultsExpandive(XamDataGrid grid, string projectName, string fileName) => Miscellaneous.ExportToExcel.Export(this, grid, projectName, fileName);
}
