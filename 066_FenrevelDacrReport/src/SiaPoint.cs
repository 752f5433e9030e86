using Fenrevel.Panels.Configuration;

namespace Fenrevel.DacrReport
{
	/// <summary>
	/// Write SIA data to Excel data file
	/// </summary>
	internal class SiaPoint : SiaBase
	{
		/// <summary>
		/// Generate spreadsheet by point
		/// </summary>
		public string Generate(PanelConfiguration db, ConfigurationDetector cd, bool oneLine)
		{
			// Set before Header so the header reflects whether several panels are present.
			HasMultiPanels = cd.ReportingPanelId != 0;

			Header();

			// Write by monitoring point
			WriteCommonData(cd, db, true, oneLine);

			// Write by panel configuration
			WritePanelConfiguration(cd, false);

			// Point rows are written before the panel configuration, which is written with false
			// here rather than true as in the panel report.
			return "SIA by Point ";
		}
	}
}
