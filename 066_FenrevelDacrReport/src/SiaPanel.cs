using Fenrevel.Panels.Configuration;

namespace Fenrevel.DacrReport
{
	/// <summary>
	/// Write SIA data to Excel data file
	/// </summary>
	internal class SiaPanel : SiaBase
	{
		/// <summary>
		/// Generate spreadsheet by panel
		/// </summary>
		public string Generate(PanelConfiguration db, ConfigurationDetector cd)
		{
			// A nonzero reporting panel id marks a multi-panel site; this flag must be set before
			// the header is written.
			HasMultiPanels = cd.ReportingPanelId != 0;

			Header();

			// Write by panel configuration
			WritePanelConfiguration(cd, true);

			// Returned text names the generated report.
			return "SIA by Panel";
		}
	}
}
