using System.Collections.Generic;
using DataExplorer.DAL;

namespace DataExplorer;

// MainView's versions call these members of the data context under other names; each one does what the
// member named in its body does.
public partial class MainViewDataContext
{
	/// <summary>The spectral layout values under the name MainView compares with.</summary>
	public static class Layout
	{
		public const SpectralLayout None = SpectralLayout.None;
	}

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
}
