using Fenrevel.Panels.Configuration;

namespace Fenrevel.DacrReport
{
	/// <summary>
	/// Write SIA data to Excel data file
	/// </summary>
	internal class SiaZone : SiaBase
	{
		/// <summary>
		/// Generate spreadsheet by zone
		/// </summary>
		public string Generate(PanelConfiguration db, ConfigurationDetector cd, bool oneLine)
		{
			HasMultiPanels = cd.ReportingPanelId != 0;

			Header();

			// Write by monitoring point
			WriteZoneData(cd, db);
			// Zone rows come first, then the common data with false, where the point report passes
			// true.
			WriteCommonData(cd, db, false, oneLine);

			// Write by panel configuration
			WritePanelConfiguration(cd, false);

			return "SIA by Zone";
		}
	}
}
